namespace Graphene {
	using System;

	/// <summary>Utility class that bundles invocation of unmanaged cdecl functions that are not class methods.</summary>
	public static class Functions {

		/// <summary>Returns an empty box, representing an empty space.</summary>
		/// <returns>The empty box</returns>
		/// <remarks>The returned box is equivalent to the return value of graphene_box_minus_one().</remarks>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Empty", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Graphene.Box BoxEmpty()
		{
			var result = Internal.Functions.BoxEmpty();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to an infinite box.</summary>
		/// <returns>an infinite box</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Infinite", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Graphene.Box BoxInfinite()
		{
			var result = Internal.Functions.BoxInfinite();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Retrieves the constant #graphene_box_t pointing to the canonical coordinate space.</summary>
		/// <returns>the constant pointing to the canonical coordinate space.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "MinusOne", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Graphene.Box BoxMinusOne()
		{
			var result = Internal.Functions.BoxMinusOne();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Retrieves the constant #graphene_box_t spanning the canonical view volume.</summary>
		/// <returns>the constant spanning the canonical view volume.  The value is owned by the <c>GrapheneBox</c> type and should not be freed.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "One", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Graphene.Box BoxOne()
		{
			var result = Internal.Functions.BoxOne();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Retrieves the constant #graphene_box_t spanning the normalized view volume.</summary>
		/// <returns>the constant spanning the normalized view volume, equivalent to calling <c>graphene_box_init(-1.0, -1.0, 1.0, 1.0)</c>.  The value is owned by the <c>GrapheneBox</c> type and should not be freed.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "OneMinusOne", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Graphene.Box BoxOneMinusOne()
		{
			var result = Internal.Functions.BoxOneMinusOne();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Retrieves the constant #graphene_box_t at the origin.</summary>
		/// <returns>the constant at the origin.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Zero", Justification = "False positive, not representative of managed API")]
		[Version("1.2")]
		public static Graphene.Box BoxZero()
		{
			var result = Internal.Functions.BoxZero();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Box (disposeRes);
		}

		/// <summary>Retrieves a constant point with all three coordinates set to 0.</summary>
		/// <returns>a copy of the zero point</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Zero", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Point3D Point3dZero()
		{
			var result = Internal.Functions.Point3dZero();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Point3D (disposeRes);
		}

		/// <summary>Retrieves a constant point with both coordinates set to 0.</summary>
		/// <returns>a copy of the zero point</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Zero", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Point PointZero()
		{
			var result = Internal.Functions.PointZero();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Point (disposeRes);
		}

		/// <summary>Allocates a new <c>GrapheneRect</c>.</summary>
		/// <returns>the newly allocated <see cref="Graphene.Rect"/></returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Alloc", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Rect RectAlloc()
		{
			var result = Internal.Functions.RectAlloc();
			return new Graphene.Rect(result);
		}

		/// <summary>Retrieves a constant rectangle at the origin with a size of zero.</summary>
		/// <returns>a copy of the zero rectangle</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Zero", Justification = "False positive, not representative of managed API")]
		[Version("1.4")]
		public static Graphene.Rect RectZero()
		{
			var result = Internal.Functions.RectZero();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Rect (disposeRes);
		}

		/// <summary>Retrieves a constant size with width and height set to 0.</summary>
		/// <returns>the size</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Zero", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Size SizeZero()
		{
			var result = Internal.Functions.SizeZero();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Size (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the unit vector.</summary>
		/// <returns>a constant pointer to the unit vector.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "One", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec2 Vec2One()
		{
			var result = Internal.Functions.Vec2One();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec2 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the x axis vector: 1, 0.</summary>
		/// <returns>a constant pointer to the x axis vector.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "XAxis", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec2 Vec2XAxis()
		{
			var result = Internal.Functions.Vec2XAxis();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec2 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the y axis vector: 0, 1.</summary>
		/// <returns>a constant pointer to the y axis vector.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "YAxis", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec2 Vec2YAxis()
		{
			var result = Internal.Functions.Vec2YAxis();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec2 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the zero vector.</summary>
		/// <returns>a constant pointer to the <c>GrapheneVec2</c>.  This vector is the same as calling <c>graphene_vec2_init_scalar(0.0)</c>.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Zero", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec2 Vec2Zero()
		{
			var result = Internal.Functions.Vec2Zero();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec2 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the unit vector.</summary>
		/// <returns>a constant pointer to the unit vector.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "One", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec3 Vec3One()
		{
			var result = Internal.Functions.Vec3One();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec3 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the x axis vector: 1, 0, 0.</summary>
		/// <returns>a constant pointer to the x axis vector.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "XAxis", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec3 Vec3XAxis()
		{
			var result = Internal.Functions.Vec3XAxis();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec3 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the y axis vector: 0, 1, 0.</summary>
		/// <returns>a constant pointer to the y axis vector.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "YAxis", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec3 Vec3YAxis()
		{
			var result = Internal.Functions.Vec3YAxis();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec3 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the z axis vector: 0, 0, 1.</summary>
		/// <returns>a constant pointer to the z axis vector.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "ZAxis", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec3 Vec3ZAxis()
		{
			var result = Internal.Functions.Vec3ZAxis();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec3 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the zero vector.</summary>
		/// <returns>a constant pointer to the <c>GrapheneVec3</c>.  This vector is the same as calling <c>graphene_vec3_init_scalar(0.0)</c>.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Zero", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec3 Vec3Zero()
		{
			var result = Internal.Functions.Vec3Zero();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec3 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the unit vector.</summary>
		/// <returns>a constant pointer to the unit vector.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "One", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec4 Vec4One()
		{
			var result = Internal.Functions.Vec4One();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec4 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the w axis vector: 0, 0, 0, 1.</summary>
		/// <returns>a constant pointer to the w axis vector.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "WAxis", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec4 Vec4WAxis()
		{
			var result = Internal.Functions.Vec4WAxis();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec4 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the x axis vector: 1, 0, 0, 0.</summary>
		/// <returns>a constant pointer to the x axis vector.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "XAxis", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec4 Vec4XAxis()
		{
			var result = Internal.Functions.Vec4XAxis();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec4 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the y axis vector: 0, 1, 0, 0.</summary>
		/// <returns>a constant pointer to the y axis vector.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "YAxis", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec4 Vec4YAxis()
		{
			var result = Internal.Functions.Vec4YAxis();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec4 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the z axis vector: 0, 0, 1, 0.</summary>
		/// <returns>a constant pointer to the z axis vector.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "ZAxis", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec4 Vec4ZAxis()
		{
			var result = Internal.Functions.Vec4ZAxis();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec4 (disposeRes);
		}

		/// <summary>Retrieves a constant pointer to the zero vector.</summary>
		/// <returns>a constant pointer to the <c>GrapheneVec4</c>.  This vector is the same as calling <c>graphene_vec4_init_scalar(0.0)</c>.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Zero", Justification = "False positive, not representative of managed API")]
		[Version("1.0")]
		public static Graphene.Vec4 Vec4Zero()
		{
			var result = Internal.Functions.Vec4Zero();
			var disposeRes = result.OwnedCopy();
			return new Graphene.Vec4 (disposeRes);
		}
	}
}
