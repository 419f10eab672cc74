using System;

namespace Graphene {
	/// <summary>The <c>GrapheneFrustum</c> structure defines the volume enclosed by a region limited by a planar near plane, a planar far plane, a planar left and right planes, and a planar bottom and top planes.</summary>
	/// <remarks>
	///   <para>A frustum looks like the model of a pyramid which has had its tip cut off</para>
	///   <para>Using a viewing model analogy, the frustum represents the volume inside the region of space visible by a viewer.</para>
	/// </remarks>
	public sealed class Frustum : global::GLib.BoxedRecord, global::GObject.GTypeProvider, global::GObject.InstanceFactory, global::System.IEquatable<Frustum>, global::System.IDisposable {

		public Internal.FrustumOwnedHandle Handle { get; }

		/// <summary>Construct a <see cref="Graphene.Frustum"/> from an <see cref="Internal.FrustumOwnedHandle"/>.</summary>
		/// <param name="handle">A <see cref="Internal.FrustumOwnedHandle"/> referring to an unmanaged <c>GrapheneFrustum</c>.</param>
		public Frustum(Internal.FrustumOwnedHandle handle)
		{
			Handle = handle;
		}

		/// <summary>Instantiates a new <see cref="Graphene.Frustum"/> and allocates a new unmanaged <c>GrapheneFrustum</c>.</summary>
		/// <remarks>Note that you may want to use <see cref="Graphene.Frustum.Alloc()"/> instead.</remarks>
		public Frustum() : this(Internal.FrustumManagedHandle.Create())
		{
		}

		static object global::GObject.InstanceFactory.Create(IntPtr handle, bool ownsHandle) => new Graphene.Frustum(ownsHandle ? new Internal.FrustumOwnedHandle(handle) : Internal.FrustumOwnedHandle.FromUnowned(handle));

		/// <summary>Allocates a new <see cref="Graphene.Frustum"/>.</summary>
		/// <returns>a newly allocated frustum, which should be freed with graphene_frustum_free()</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Alloc", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Frustum Alloc()
		{
			var result = Internal.Frustum.Alloc();
			return new Graphene.Frustum(result);
		}

		/// <summary>Retrieves the <see cref="GObject.Type"/> for <see cref="Graphene.Frustum"/>.</summary>
		/// <returns>The <see cref="GObject.Type"/> for <see cref="Graphene.Frustum"/></returns>
		public static GObject.Type GetGType()
			=> (GObject.Type) Internal.Frustum.GetGType();

		/// <summary>Checks whether a <c>GraphenePoint3D</c> is contained by the <c>GrapheneFrustum</c>.</summary>
		/// <param name="point">a <see cref="Graphene.Point3D"/></param>
		/// <returns>true if a point is contained, and false otherwise</returns>
		[Version("1.2")]
		public bool ContainsPoint(Graphene.Point3D point)
		{
			var result = Internal.Frustum.ContainsPoint(Handle, point.Handle);
			return result;
		}

		/// <summary>Checks whether two <c>GrapheneFrustum</c> are equal.</summary>
		/// <param name="b">a <see cref="Graphene.Frustum"/></param>
		/// <returns>true if the frustums are equal</returns>
		[Version("1.6")]
		public bool Equal(Graphene.Frustum b)
		{
			var result = Internal.Frustum.Equal(Handle, b.Handle);
			return result;
		}

		/// <summary>Frees the resources allocated by graphene_frustum_alloc().</summary>
		[Version("1.2")]
		public void Free()
		{
			Internal.Frustum.Free(Handle);
			Handle.SetHandleAsInvalid ();
		}

		/// <summary>Initializes a <c>GrapheneFrustum</c> using the given planes.</summary>
		/// <param name="p0">Left clipping plane</param>
		/// <param name="p1">Right clipping plane</param>
		/// <param name="p2">Top clipping plane</param>
		/// <param name="p3">Bottom clipping plane</param>
		/// <param name="p4">Near clipping plane</param>
		/// <param name="p5">Far clipping plane</param>
		/// <returns>the initialized <see cref="Graphene.Frustum"/>.</returns>
		[Version("1.2")]
		public Graphene.Frustum Init(Graphene.Plane p0, Graphene.Plane p1, Graphene.Plane p2, Graphene.Plane p3, Graphene.Plane p4, Graphene.Plane p5)
		{
			var result = Internal.Frustum.Init(Handle, p0.Handle, p1.Handle, p2.Handle, p3.Handle, p4.Handle, p5.Handle);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Frustum (disposeRes);
		}

		/// <summary>Initializes a <c>GrapheneFrustum</c> to be the same as the provided <c>src</c>.</summary>
		/// <param name="src">a <see cref="Graphene.Frustum"/></param>
		/// <returns>the initialized <see cref="Graphene.Frustum"/>.</returns>
		[Version("1.2")]
		public Graphene.Frustum InitFromFrustum(Graphene.Frustum src)
		{
			var result = Internal.Frustum.InitFromFrustum(Handle, src.Handle);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Frustum (disposeRes);
		}

		/// <summary>Initializes a <c>GrapheneFrustum</c> from the volume defined by the given matrix, which should be either an orthographic or perspective projection matrix.</summary>
		/// <param name="matrix">a <see cref="Graphene.Matrix"/></param>
		/// <returns>the initialized <c>GrapheneFrustum</c></returns>
		[Version("1.2")]
		public Graphene.Frustum InitFromMatrix(Graphene.Matrix matrix)
		{
			var result = Internal.Frustum.InitFromMatrix(Handle, matrix.Handle);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Frustum (disposeRes);
		}

		/// <summary>Checks whether the given <c>frustum</c> intersects with the given <c>box</c>.</summary>
		/// <param name="box">a <see cref="Graphene.Box"/></param>
		/// <returns>true if the frustum intersects the box, and false otherwise</returns>
		[Version("1.2")]
		public bool IntersectsBox(Graphene.Box box)
		{
			var result = Internal.Frustum.IntersectsBox(Handle, box.Handle);
			return result;
		}

		/// <summary>Checks whether the given <c>frustum</c> intersects with the given <c>sphere</c>.</summary>
		/// <param name="sphere">the sphere to check against</param>
		/// <returns>true if the frustum intersects the sphere, and false otherwise</returns>
		[Version("1.2")]
		public bool IntersectsSphere(Graphene.Sphere sphere)
		{
			var result = Internal.Frustum.IntersectsSphere(Handle, sphere.Handle);
			return result;
		}

		IntPtr GLib.BoxedRecord.GetHandle() => Handle.DangerousGetHandle();

		/// <summary>Checks whether this instance is equal to the specified <see cref="Graphene.Frustum"/>.</summary>
		/// <param name="other">The other <see cref="Graphene.Frustum"/></param>
		/// <returns>true if the instances are equal; false otherwise</returns>
		public bool Equals(Frustum? other)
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
		public override bool Equals(object? obj) => ReferenceEquals (this, obj) || (obj is Frustum other && Equals (other));

		/// <summary>Gets the hashcode for this instance.</summary>
		/// <returns>The hashcode</returns>
		public override int GetHashCode() => Handle.GetHashCode();

		/// <summary>Releases all resources used by this <see cref="Graphene.Frustum"/> object.</summary>
		public void Dispose() => Handle.Dispose();
	}
}
