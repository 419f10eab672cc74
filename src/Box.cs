using System;

namespace Graphene {
	/// <summary>An axis-aligned bounding box.</summary>
	/// <remarks>The contents of the <c>GrapheneBox</c> structure are private and should never be accessed directly.</remarks>
	public sealed class Box : global::GLib.BoxedRecord, global::GObject.GTypeProvider, global::GObject.InstanceFactory, global::System.IEquatable<Box>, global::System.IDisposable {

		public Internal.BoxOwnedHandle Handle { get; }

		/// <summary>Construct a <see cref="Graphene.Box"/> from an <see cref="Internal.BoxOwnedHandle"/>.</summary>
		/// <param name="handle">A <see cref="Internal.BoxOwnedHandle"/> referring to an unmanaged <c>GrapheneBox</c>.</param>
		public Box(Internal.BoxOwnedHandle handle)
		{
			Handle = handle;
		}

		/// <summary>Instantiates a new <see cref="Graphene.Box"/> and allocates a new unmanaged <c>GrapheneBox</c>.</summary>
		/// <remarks>Note that you may want to use <see cref="Graphene.Box.Alloc()"/> instead.</remarks>
		public Box() : this(Internal.BoxManagedHandle.Create())
		{
		}

		static object global::GObject.InstanceFactory.Create(IntPtr handle, bool ownsHandle) => new Graphene.Box(ownsHandle ? new Internal.BoxOwnedHandle(handle) : Internal.BoxOwnedHandle.FromUnowned(handle));

		/// <summary>Allocates a new <c>GrapheneBox</c>.</summary>
		/// <returns>A newly allocated <see cref="Graphene.Box"/>.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Alloc", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Box Alloc()
		{
			var result = Internal.Box.Alloc();
			return new Graphene.Box(result);
		}

		/// <summary>Retrieves the <see cref="GObject.Type"/> for <see cref="Graphene.Box"/>.</summary>
		/// <returns>The <see cref="GObject.Type"/> for <see cref="Graphene.Box"/></returns>
		public static GObject.Type GetGType()
			=> (GObject.Type) Internal.Box.GetGType();

		/// <summary>Returns an empty box, representing an empty space.</summary>
		/// <returns>The empty box</returns>
		/// <remarks>The returned box is equivalent to the return value of graphene_box_minus_one().</remarks>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Empty", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Graphene.Box Empty()
		{
			var result = Internal.Box.Empty();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to an infinite box.</summary>
		/// <returns>an infinite box</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Infinite", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Graphene.Box Infinite()
		{
			var result = Internal.Box.Infinite();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Retrieves the constant <c>GrapheneBox</c> pointing to the canonical coordinate space.</summary>
		/// <returns>the constant pointing to the canonical coordinate space.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "MinusOne", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Graphene.Box MinusOne()
		{
			var result = Internal.Box.MinusOne();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Retrieves the constant <c>GrapheneBox</c> spanning the canonical view volume.</summary>
		/// <returns>the constant spanning the canonical view volume.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "One", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Graphene.Box One()
		{
			var result = Internal.Box.One();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Retrieves the constant <c>GrapheneBox</c> spanning the normalized view volume.</summary>
		/// <returns>the constant spanning the normalized view volume</returns>
		/// <remarks>The returned box is equivalent to calling <c>graphene_box_init(-1.0, -1.0, 1.0, 1.0)</c></remarks>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "OneMinusOne", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Graphene.Box OneMinusOne()
		{
			var result = Internal.Box.OneMinusOne();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Retrieves the constant <c>GrapheneBox</c> at the origin.</summary>
		/// <returns>the constant at the origin.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Zero", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Graphene.Box Zero()
		{
			var result = Internal.Box.Zero();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Checks whether the first <c>GrapheneBox</c> contains the given one.</summary>
		/// <param name="b">a <see cref="Graphene.Box"/></param>
		/// <returns>true if the first box contains the given one, and false otherwise</returns>
		[Version("1.2")]
		public bool ContainsBox(Graphene.Box b)
		{
			var result = Internal.Box.ContainsBox(Handle, b.Handle);
			return result;
		}

		/// <summary>Checks whether the <c>GrapheneBox</c> contains the given <c>GraphenePoint3D</c>.</summary>
		/// <param name="point">a <see cref="Graphene.Point3D"/></param>
		/// <returns>true if the box contains the point, and false otherwise</returns>
		[Version("1.2")]
		public bool ContainsPoint(Graphene.Point3D point)
		{
			var result = Internal.Box.ContainsPoint(Handle, point.Handle);
			return result;
		}

		/// <summary>Checks whether the two given <c>GrapheneBox</c> are equal.</summary>
		/// <param name="b">the second <see cref="Graphene.Box"/></param>
		/// <returns>true if le two <c>GrapheneBox</c> are equal</returns>
		[Version("1.2")]
		public bool Equal(Graphene.Box b)
		{
			var result = Internal.Box.Equal(Handle, b.Handle);
			return result;
		}

		/// <summary>Expands a <c>GrapheneBox</c> to contain the given point.</summary>
		/// <param name="point">a <see cref="Graphene.Point3D"/></param>
		/// <param name="res">return location for the resulting box.</param>
		/// <remarks>
		///   <para>If you have the current minimum and maximum points of a box you can use [method@Graphene.Box.init] to expand it</para>
		///   <para>When using this function, keep in mind that Graphene only stores an axis aligned box. If you transform a box, the actual box will be larger as it needs encapsulate all four corner points of the transformed rectangle.</para>
		///   <para>Furthermore, transformations and expansions are not commutative. Meaning if you expand a transformed rectangle, the result may be different than transforming an expanded box.</para>
		/// </remarks>
		[Version("1.2")]
		public void Expand(Graphene.Point3D point, out Graphene.Box res)
		{
			res = new Graphene.Box();
			Internal.Box.Expand(Handle, point.Handle, res.Handle);
		}

		/// <summary>Expands a <c>GrapheneBox</c> uniformly by a fixed scalar value on all three axis.</summary>
		/// <param name="scalar">a <see cref="float"/></param>
		/// <param name="res">return location for the resulting box.</param>
		[Version("1.2")]
		public void ExpandScalar(float scalar, out Graphene.Box res)
		{
			res = new Graphene.Box();
			Internal.Box.ExpandScalar(Handle, scalar, res.Handle);
		}

		/// <summary>Expands a <c>GrapheneBox</c> to include the given <c>GrapheneVec3</c>.</summary>
		/// <param name="vec">a <see cref="Graphene.Vec3"/></param>
		/// <param name="res">return location for the resulting box</param>
		[Version("1.2")]
		public void ExpandVec3(Graphene.Vec3 vec, out Graphene.Box res)
		{
			res = new Graphene.Box();
			Internal.Box.ExpandVec3(Handle, vec.Handle, res.Handle);
		}

		/// <summary>Frees the resources allocated by graphene_box_alloc().</summary>
		[Version("1.2")]
		public void Free()
		{
			Internal.Box.Free(Handle);
			Handle.SetHandleAsInvalid ();
		}

		/// <summary>Computes a sphere that encloses the given <c>GrapheneBox</c>.</summary>
		/// <param name="sphere">return location for a <see cref="Graphene.Sphere"/>.</param>
		[Version("1.2")]
		public void GetBoundingSphere(out Graphene.Sphere sphere)
		{
			sphere = new Graphene.Sphere();
			Internal.Box.GetBoundingSphere(Handle, sphere.Handle);
		}

		/// <summary>Retrieves the coordinates of the center of the given <c>GrapheneBox</c>.</summary>
		/// <param name="center">return location for a <see cref="Graphene.Point3D"/>.</param>
		[Version("1.2")]
		public void GetCenter(out Graphene.Point3D center)
		{
			center = new Graphene.Point3D();
			Internal.Box.GetCenter(Handle, center.Handle);
		}

		/// <summary>Retrieves the depth of the given <c>GrapheneBox</c>.</summary>
		/// <returns>the depth</returns>
		[Version("1.2")]
		public float GetDepth()
		{
			var result = Internal.Box.GetDepth(Handle);
			return result;
		}

		/// <summary>Retrieves the height of the given <c>GrapheneBox</c>.</summary>
		/// <returns>the height</returns>
		[Version("1.2")]
		public float GetHeight()
		{
			var result = Internal.Box.GetHeight(Handle);
			return result;
		}

		/// <summary>Retrieves the coordinates of the maximum point of the given <c>GrapheneBox</c>.</summary>
		/// <param name="max">return location for a <see cref="Graphene.Point3D"/>.</param>
		[Version("1.2")]
		public void GetMax(out Graphene.Point3D max)
		{
			max = new Graphene.Point3D();
			Internal.Box.GetMax(Handle, max.Handle);
		}

		/// <summary>Retrieves the coordinates of the minimum point of the given <c>GrapheneBox</c>.</summary>
		/// <param name="min">return location for a <see cref="Graphene.Point3D"/>.</param>
		[Version("1.2")]
		public void GetMin(out Graphene.Point3D min)
		{
			min = new Graphene.Point3D();
			Internal.Box.GetMin(Handle, min.Handle);
		}

		/// <summary>Retrieves the size of the given <c>GrapheneBox</c>.</summary>
		/// <param name="size">return location for a <see cref="Graphene.Vec3"/>.</param>
		[Version("1.2")]
		public void GetSize(out Graphene.Vec3 size)
		{
			size = new Graphene.Vec3();
			Internal.Box.GetSize(Handle, size.Handle);
		}

		/// <summary>Retrieves the width of the given <c>GrapheneBox</c>.</summary>
		/// <returns>the width</returns>
		[Version("1.2")]
		public float GetWidth()
		{
			var result = Internal.Box.GetWidth(Handle);
			return result;
		}

		/// <summary>Initializes a <c>GrapheneBox</c> using the given coordinates.</summary>
		/// <param name="min">the coordinates of the front bottom left point of the box, or <see langword="null"/>.</param>
		/// <param name="max">the coordinates of the back top right point of the box, or <see langword="null"/>.</param>
		/// <returns>the initialized box</returns>
		[Version("1.2")]
		public Graphene.Box Init(Graphene.Point3D? min, Graphene.Point3D? max)
		{
			var result = Internal.Box.Init(Handle, (Internal.Point3DHandle?) min?.Handle ?? Internal.Point3DUnownedHandle.NullHandle, (Internal.Point3DHandle?) max?.Handle ?? Internal.Point3DUnownedHandle.NullHandle);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Initializes a <c>GrapheneBox</c> using the given <c>src</c> as a source.</summary>
		/// <param name="src">a <see cref="Graphene.Box"/></param>
		/// <returns>the initialized box.</returns>
		[Version("1.2")]
		public Graphene.Box InitFromBox(Graphene.Box src)
		{
			var result = Internal.Box.InitFromBox(Handle, src.Handle);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Initializes a <c>GrapheneBox</c> using the given array of points.</summary>
		/// <param name="points">an array of <see cref="Graphene.Point3D"/></param>
		/// <returns>the initialized box</returns>
		[Version("1.2")]
		public Graphene.Box InitFromPoints(Graphene.Point3D[] points)
		{
			var pointsOwnedHandle = Internal.Point3DArrayOwnedHandle.Create (points);
			var result = Internal.Box.InitFromPoints(Handle, (uint) points.Length, pointsOwnedHandle);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Initializes a <c>GrapheneBox</c> using the given #graphene_vec3_t min and <c>GrapheneVec3</c> points.</summary>
		/// <param name="min">an array of <see cref="Graphene.Vec3"/>.</param>
		/// <param name="max">an array of <see cref="Graphene.Vec3"/>.</param>
		/// <returns>the initialized box</returns>
		[Version("1.2")]
		public Graphene.Box InitFromVec3(Graphene.Vec3? min, Graphene.Vec3? max)
		{
			var result = Internal.Box.InitFromVec3(Handle, (Internal.Vec3Handle?) min?.Handle ?? Internal.Vec3UnownedHandle.NullHandle, (Internal.Vec3Handle?) max?.Handle ?? Internal.Vec3UnownedHandle.NullHandle);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Initializes a <c>GrapheneBox</c> using the given array of vectors.</summary>
		/// <param name="vectors">an array of <see cref="Graphene.Vec3"/>.</param>
		/// <returns>the initialized box</returns>
		[Version("1.2")]
		public Graphene.Box InitFromVectors(Graphene.Vec3[] vectors)
		{
			var vectorsOwnedHandle = Internal.Vec3ArrayOwnedHandle.Create (vectors);
			var result = Internal.Box.InitFromVectors(Handle, (uint) vectors.Length, vectorsOwnedHandle);
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Intersects the two given <c>GrapheneBox</c> and returns the intersection, if any.</summary>
		/// <param name="b">Another box</param>
		/// <param name="res">return location for the resulting intersection.</param>
		/// <returns>true if the two boxes intersect, and false otherwise</returns>
		[Version("1.2")]
		public bool Intersection(Graphene.Box b, out Graphene.Box res)
		{
			res = new Graphene.Box();
			var result = Internal.Box.Intersection(Handle, b.Handle, res.Handle);
			return result;
		}

		/// <summary>Unions the two given <c>GrapheneBox</c> and stores the result in <c>res</c>.</summary>
		/// <param name="b">a <see cref="Graphene.Box"/></param>
		/// <param name="res">return location for the union of the two boxes.</param>
		[Version("1.2")]
		public void Union(Graphene.Box b, out Graphene.Box res)
		{
			res = new Graphene.Box();
			Internal.Box.Union(Handle, b.Handle, res.Handle);
		}

		IntPtr GLib.BoxedRecord.GetHandle() => Handle.DangerousGetHandle();

		/// <summary>Checks whether this instance is equal to the specified <see cref="Graphene.Box"/>.</summary>
		/// <param name="other">The other <see cref="Graphene.Box"/></param>
		/// <returns>true if the instances are equal; false otherwise</returns>
		public bool Equals(Box? other)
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
		public override bool Equals(object? obj) => ReferenceEquals (this, obj) || (obj is Box other && Equals (other));

		/// <summary>Gets the hashcode for this instance.</summary>
		/// <returns>The hashcode</returns>
		public override int GetHashCode() => Handle.GetHashCode();

		/// <summary>Releases all resources used by this <see cref="Graphene.Box"/> object.</summary>
		public void Dispose() => Handle.Dispose();
	}
}
