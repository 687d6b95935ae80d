/*
 * Serializable 2D transform made of a position, a rotation in degrees about z and a scale. Its
 * setters skip values equal to the current ones, and it offers copy, clone, reset and compare
 * helpers. It converts to a 4x4 TRS matrix and back.
 */
using UnityEngine;

namespace SVGImporter.Rendering
{
	[System.Serializable]
	public class SVGTransform2D: System.ICloneable {
		[SerializeField]protected Vector2 _position = Vector2.zero;
		[SerializeField]protected float _rotation = 0.0f;
		[SerializeField]protected Vector2 _scale = Vector2.one;
		
		public SVGTransform2D()
		{
			this._position = Vector2.zero;
			this._rotation = 0.0f;
			this._scale = Vector2.one;
		}
		
		public SVGTransform2D(Vector2 position, float rotation, Vector2 scale)
		{
			this._position = position;
			this._rotation = rotation;
			this._scale = scale;
		}
		
		/// <summary>
		/// A null argument makes SetTransform return early, which leaves the field initializers'
		/// zero position, zero rotation and unit scale.
		/// </summary>
		public SVGTransform2D( SVGTransform2D transform)
		{
			this.SetTransform(transform);
		}

		[HideInInspector]
		public Vector2 position {
			get {return this._position;}
			set {
				if( this._position == value) {
					return;
				}
				this._position = value;
			}
		}
		
		public float rotation {
			get {return this._rotation;}
			set {
				if( this._rotation == value) {
					return;
				}
				this._rotation = value;
			}
		}
		
		public Vector2 scale {
			get {return this._scale;}
			set {
				
				if( this._scale == value) {
					return;
				}
				
				this._scale = value;
			}
		}
		
		/// <summary>
		/// The matrix is rebuilt on each read. Column 3 holds the position at z 0, and columns 0
		/// and 1 hold the rotated, scaled x and y axes that DecomposeMatrix reads back.
		/// </summary>
		public Matrix4x4 matrix {
			get {
				return Matrix4x4.TRS(new Vector3(this._position.x, this._position.y, 0.0f), Quaternion.Euler(0, 0, this._rotation), new Vector3(this._scale.x, this._scale.y, 1.0f));
			}
		}
		
		public object Clone()
		{
			return new SVGTransform2D(this._position, this._rotation, this._scale);
		}
		
		public void SetTransform(SVGTransform2D transform)
		{
			if( transform == null) {
				return;
			}
			
			this._position = transform._position;
			this._rotation = transform._rotation;
			this._scale = transform._scale;		
		}
		
		public void Reset()
		{
			this._position = Vector2.zero;
			this._rotation = 0.0f;
			this._scale = Vector2.one;
		}
		
		public void TRS(Vector2 position, float rotation, Vector2 scale)
		{
			this._position = position;
			this._rotation = rotation;
			this._scale = scale;
		}
		
		public bool Compare(SVGTransform2D transform)
		{
			if( transform == null) {
				return false;
			}
			
			// Position and scale use Unity's Vector2 equality, which tolerates tiny differences,
			// while rotation is compared exactly.
			return (this._position == transform._position && this._rotation == transform._rotation && this._scale == transform._scale);
		}
		
		/// <summary>
		/// Translation comes from column 3, rotation from the z Euler angle of a look rotation
		/// built from columns 2 and 1, and scale from the xy lengths of columns 0 and 1. Example:
		/// position (2,3), rotation 90 and scale (2,1) give columns (0,2) and (-1,0), whose lengths
		/// are 2 and 1.
		/// </summary>
		public static SVGTransform2D DecomposeMatrix(Matrix4x4 matrix)
		{
			return new SVGTransform2D( 
				new Vector2(matrix[0, 3], matrix[1, 3]), 
				Quaternion.LookRotation(new Vector3(matrix[0, 2], matrix[1, 2], matrix[2, 2]), new Vector3(matrix[0, 1], matrix[1, 1], matrix[2, 1])).eulerAngles.z,
				new Vector2(new Vector2(matrix[0, 0], matrix[1, 0]).magnitude, new Vector2(matrix[0, 1], matrix[1, 1]).magnitude) 
			);
		}		

	}
}
