using System;

namespace Graphene {
	/// <summary>A structure that represents a transformation into "Euler" angles, or rotations around the X, Y, and Z axes of a cartesian coordinate space using right-handed coordinates.</summary>
	/// <remarks>The contents of the <c>GrapheneEuler</c> structure are private and should never be accessed directly.</remarks>
	public sealed class Euler : global::GLib.BoxedRecord, global::GObject.GTypeProvider, global::GObject.InstanceFactory, global::System.IEquatable<Euler>, global::System.IDisposable {

		public Internal.EulerOwnedHandle Handle { get; }

		/// <summary>Construct a <see cref="Graphene.Euler"/> from an <see cref="Internal.EulerOwnedHandle"/>.</summary>
		/// <param name="handle">A <see cref="Internal.EulerOwnedHandle"/> referring to an unmanaged <c>GrapheneEuler</c>.</param>
		public Euler(Internal.EulerOwnedHandle handle)
		{
			Handle = handle;
		}

		/// <summary>Instantiates a new <see cref="Graphene.Euler"/> and allocates a new unmanaged <c>GrapheneEuler</c>.</summary>
		/// <remarks>Note that you may want to use <see cref="Graphene.Euler.Alloc()"/> instead.</remarks>
		public Euler() : this(Internal.EulerManagedHandle.Create())
		{
		}

		static object global::GObject.InstanceFactory.Create(IntPtr handle, bool ownsHandle) => new Graphene.Euler(ownsHandle ? new Internal.EulerOwnedHandle(handle) : Internal.EulerOwnedHandle.FromUnowned(handle));

		/// <summary>Allocates a new <c>GrapheneEuler</c>.</summary>
		/// <returns>a newly allocated <see cref="Graphene.Euler"/>.  Use graphene_euler_free() to release the allocated resources</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Alloc", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Euler Alloc()
		{
			var result = Internal.Euler.Alloc();
			return new Graphene.Euler(result);
		}

		/// <summary>Retrieves the <see cref="GObject.Type"/> for <see cref="Graphene.Euler"/>.</summary>
		/// <returns>The <see cref="GObject.Type"/> for <see cref="Graphene.Euler"/></returns>
		public static GObject.Type GetGType()
			=> (GObject.Type) Internal.Euler.GetGType();

		/// <summary>Checks whether the two given euler are equal.</summary>
		/// <param name="b">the second <see cref="Graphene.Euler"/></param>
		/// <returns>true if the two vectors are equal</returns>
		[Version("1.2")]
		public bool Equal(Graphene.Euler b)
		{
			var result = Internal.Euler.Equal(Handle, b.Handle);
			return result;
		}

		/// <summary>Frees the resources allocated by graphene_euler_alloc().</summary>
		[Version("1.2")]
		public void Free()
		{
			Internal.Euler.Free(Handle);
			Handle.SetHandleAsInvalid ();
		}

		/// <summary>Retrieves the angle on the Z axis of the given #graphene_euler_t in radians.</summary>
		/// <returns>the angle on the Z axis, in radians</returns>
		[Version("1.10")]
		public float GetAlpha()
		{
			var result = Internal.Euler.GetAlpha(Handle);
			return result;
		}

		/// <summary>Retrieves the angle on the Y axis of the given #graphene_euler_t in radians.</summary>
		/// <returns>the angle on the Y axis, in radians</returns>
		[Version("1.10")]
		public float GetBeta()
		{
			var result = Internal.Euler.GetBeta(Handle);
			return result;
		}

		/// <summary>Retrieves the angle on the X axis of the given #graphene_euler_t in radians.</summary>
		/// <returns>the angle on the X axis, in radians</returns>
		[Version("1.10")]
		public float GetGamma()
		{
			var result = Internal.Euler.GetGamma(Handle);
			return result;
		}

		/// <summary>Retrieves the order used when applying <c>GrapheneEuler</c>.</summary>
		/// <returns>the <see cref="Graphene.EulerOrder"/></returns>
		[Version("1.2")]
		public Graphene.EulerOrder GetOrder()
		{
			var result = Internal.Euler.GetOrder(Handle);
			return result;
		}

		/// <summary>Retrieves the angle on the X axis of the given #graphene_euler_t in degrees.</summary>
		/// <returns>the rotation angle, in degrees</returns>
		[Version("1.2")]
		public float GetX()
		{
			var result = Internal.Euler.GetX(Handle);
			return result;
		}

		/// <summary>Retrieves the angle on the Y axis of the given #graphene_euler_t in degrees.</summary>
		/// <returns>the angle on the Y axis, in degrees</returns>
		[Version("1.2")]
		public float GetY()
		{
			var result = Internal.Euler.GetY(Handle);
			return result;
		}

		/// <summary>Retrieves the angle on the Z axis of the given #graphene_euler_t in degrees.</summary>
		/// <returns>the angle on the Z axis, in degrees</returns>
		[Version("1.2")]
		public float GetZ()
		{
			var result = Internal.Euler.GetZ(Handle);
			return result;
		}

		/// <summary>Initializes <c>GrapheneEuler</c> to the given angles.</summary>
		/// <param name="x">rotation angle on the X axis, in degrees.</param>
		/// <param name="y">rotation angle on the Y axis, in degrees.</param>
		/// <param name="z">rotation angle on the Z axis, in degrees.</param>
		/// <returns>the initialized <c>GrapheneEuler</c>.</returns>
		/// <remarks>The order of the rotations is %GRAPHENE_EULER_ORDER_DEFAULT.</remarks>
		[Version("1.2")]
		public Graphene.Euler Init(float x, float y, float z)
		{
			var result = Internal.Euler.Init(Handle, x, y, z);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Euler (disposeRes);
		}

		/// <summary>Initializes a <c>GrapheneEuler</c> using the angles of the src <c>GrapheneEuler</c>.</summary>
		/// <param name="src">a <see cref="Graphene.Euler"/></param>
		/// <returns>the initialized <c>GrapheneEuler</c></returns>
		[Version("1.2")]
		public Graphene.Euler InitFromEuler(Graphene.Euler? src)
		{
			var result = Internal.Euler.InitFromEuler(Handle, (Internal.EulerHandle?) src?.Handle ?? Internal.EulerUnownedHandle.NullHandle);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Euler (disposeRes);
		}

		/// <summary>Initializes a <c>GrapheneEuler</c> using the angles and order of the given <c>GrapheneMatrix</c>.</summary>
		/// <param name="m">a 4x4 matrix, or <see langword="null"/></param>
		/// <param name="order">the order of rotations</param>
		/// <returns>the initialized <c>GrapheneEuler</c></returns>
		[Version("1.2")]
		public Graphene.Euler InitFromMatrix(Graphene.Matrix? m, Graphene.EulerOrder order)
		{
			var result = Internal.Euler.InitFromMatrix(Handle, (Internal.MatrixHandle?) m?.Handle ?? Internal.MatrixUnownedHandle.NullHandle, order);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Euler (disposeRes);
		}

		/// <summary>Initializes a <c>GrapheneEuler</c> using the angles and order of the given <c>GrapheneQuaternion</c>.</summary>
		/// <param name="q">a <see cref="Graphene.Quaternion"/></param>
		/// <param name="order">the order of rotations</param>
		/// <returns>the initialized <c>GrapheneEuler</c>.</returns>
		[Version("1.2")]
		public Graphene.Euler InitFromQuaternion(Graphene.Quaternion? q, Graphene.EulerOrder order)
		{
			var result = Internal.Euler.InitFromQuaternion(Handle, (Internal.QuaternionHandle?) q?.Handle ?? Internal.QuaternionUnownedHandle.NullHandle, order);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Euler (disposeRes);
		}

		/// <summary>Initializes a <c>GrapheneEuler</c> with the values of the given angles.</summary>
		/// <param name="x">the value of the angle on the X axis, in radians</param>
		/// <param name="y">the value of the angle on the Y axis, in radians</param>
		/// <param name="z">the value of the angle on the Z axis, in radians</param>
		/// <param name="order">the order in which the rotations should be applied</param>
		/// <returns>the <c>GrapheneEuler</c> with the requested rotation angles.</returns>
		[Version("1.10")]
		public Graphene.Euler InitFromRadians(float x, float y, float z, Graphene.EulerOrder order)
		{
			var result = Internal.Euler.InitFromRadians(Handle, x, y, z, order);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Euler (disposeRes);
		}

		/// <summary>Initializes a <c>GrapheneEuler</c> using the angles contained in the given <c>GrapheneVec3</c>.</summary>
		/// <param name="v">a <see cref="Graphene.Vec3"/></param>
		/// <param name="order">the order of the rotations</param>
		/// <returns>the initialized <c>GrapheneEuler</c>.</returns>
		[Version("1.2")]
		public Graphene.Euler InitFromVec3(Graphene.Vec3? v, Graphene.EulerOrder order)
		{
			var result = Internal.Euler.InitFromVec3(Handle, (Internal.Vec3Handle?) v?.Handle ?? Internal.Vec3UnownedHandle.NullHandle, order);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Euler (disposeRes);
		}

		/// <summary>Initializes the given rotation angles on the axes of a coordinate space, using the specified order.</summary>
		/// <param name="x">the rotation angle on the X axis, in degrees</param>
		/// <param name="y">the rotation angle on the Y axis, in degrees</param>
		/// <param name="z">the rotation angle on the Z axis, in degrees</param>
		/// <param name="order">the order of rotations</param>
		/// <returns>the initialized <c>GrapheneEuler</c></returns>
		[Version("1.2")]
		public Graphene.Euler InitWithOrder(float x, float y, float z, Graphene.EulerOrder order)
		{
			var result = Internal.Euler.InitWithOrder(Handle, x, y, z, order);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Euler (disposeRes);
		}

		/// <summary>Reorders <c>e</c> according to <c>order</c> and stores the result in <c>res</c>.</summary>
		/// <param name="order">a <see cref="Graphene.EulerOrder"/></param>
		/// <param name="res">return location for the reordered <c>GrapheneEuler</c></param>
		[Version("1.2")]
		public void Reorder(Graphene.EulerOrder order, out Graphene.Euler res)
		{
			res = new Graphene.Euler();
			Internal.Euler.Reorder(Handle, order, res.Handle);
		}

		/// <summary>Computes the transformation matrix expressing the rotations defined by the <c>GrapheneEuler</c>.</summary>
		/// <param name="res">the return location for a <see cref="Graphene.Matrix"/></param>
		[Version("1.2")]
		public void ToMatrix(out Graphene.Matrix res)
		{
			res = new Graphene.Matrix();
			Internal.Euler.ToMatrix(Handle, res.Handle);
		}

		/// <summary>Computes the quaternion expressing the rotations defined by the given <c>GrapheneEuler</c>.</summary>
		/// <param name="res">the return location for a <see cref="Graphene.Quaternion"/></param>
		[Version("1.10")]
		public void ToQuaternion(out Graphene.Quaternion res)
		{
			res = new Graphene.Quaternion();
			Internal.Euler.ToQuaternion(Handle, res.Handle);
		}

		/// <summary>Stores the angles of the given <c>GrapheneEuler</c> into a <c>GrapheneVec3</c>.</summary>
		/// <param name="res">the return location for a <see cref="Graphene.Vec3"/></param>
		[Version("1.2")]
		public void ToVec3(out Graphene.Vec3 res)
		{
			res = new Graphene.Vec3();
			Internal.Euler.ToVec3(Handle, res.Handle);
		}

		IntPtr GLib.BoxedRecord.GetHandle() => Handle.DangerousGetHandle();

		/// <summary>Checks whether this instance is equal to the specified <see cref="Graphene.Euler"/>.</summary>
		/// <param name="other">The other <see cref="Graphene.Euler"/></param>
		/// <returns>true if the instances are equal; false otherwise</returns>
		public bool Equals(Euler? other)
		{
			if (other is null)
				return false;
			if (ReferenceEquals (this, other))
				return true;
			return Handle.Equals(other.Handle);
		}

		/// <summary>Checks whether <c>obj</c> is equal to this instance.</summary>
		/// <param name="obj">The other object</param>
		/// <returns>true if <c>obj</c> is equal to this instance; false otherwise</returns>
		public override bool Equals(object? obj) => ReferenceEquals (this, obj) || (obj is Euler other && Equals (other));

		/// <summary>Gets the hashcode for this instance.</summary>
		/// <returns>The hashcode</returns>
		public override int GetHashCode() => Handle.GetHashCode();

		/// <summary>Releases all resources used by this <see cref="Graphene.Euler"/> object.</summary>
		public void Dispose() => Handle.Dispose();
	}
}
