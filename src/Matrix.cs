/*
 * Stores a 4x4 float matrix and converts it to and from DirectX matrices, transposing on each
 * conversion. Constructors fill it from 16 values in row-major order or from a DirectX matrix. The
 * helpers read translation, rotation angles and diagonal scale straight from the stored elements.
 * ToString writes the 16 values back in the same row-major order that the constructors read.
 */
using Microsoft.DirectX;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Syvoto.VisualStudio.ColladaNet
{
	public class Matrix
	{
		/// <summary>
		/// Indexed as [row, column], with the translation in column 3.
		/// </summary>
		private float[,] mElements = new float[4, 4];

		public float[,] Elements
		{
			get
			{
				return mElements;
			}
		}

		public Microsoft.DirectX.Matrix DXMatrix
		{
			get
			{
				// Transposes on the way out: M12 takes element [1,0], so the DirectX matrix
				// carries the translation in M41 to M43.
				Microsoft.DirectX.Matrix matrix = Microsoft.DirectX.Matrix.Identity;
				matrix.M11 = mElements[0, 0];
				matrix.M12 = mElements[1, 0];
				matrix.M13 = mElements[2, 0];
				matrix.M14 = mElements[3, 0];
				matrix.M21 = mElements[0, 1];
				matrix.M22 = mElements[1, 1];
				matrix.M23 = mElements[2, 1];
				matrix.M24 = mElements[3, 1];
				matrix.M31 = mElements[0, 2];
				matrix.M32 = mElements[1, 2];
				matrix.M33 = mElements[2, 2];
				matrix.M34 = mElements[3, 2];
				matrix.M41 = mElements[0, 3];
				matrix.M42 = mElements[1, 3];
				matrix.M43 = mElements[2, 3];
				matrix.M44 = mElements[3, 3];
				return matrix;
			}
		}

		public Matrix(List<object> elements)
		{
			// Any count other than 16 leaves the matrix all zeros.
			if (elements.Count != 16)
			{
				return;
			}
			for (int i = 0; i < elements.Count; i++)
			{
				// i / 4 gives the row and i % 4 the column, so value 6 goes to [1, 2].
				mElements[i / 4, i % 4] = (float)elements[i];
			}
		}

		public Matrix(float[] elements)
		{
			if (elements.Length != 16)
			{
				return;
			}
			for (int i = 0; i < elements.Length; i++)
			{
				mElements[i / 4, i % 4] = elements[i];
			}
		}

		public Matrix(Microsoft.DirectX.Matrix m)
		{
			mElements[0, 0] = m.M11;
			mElements[1, 0] = m.M12;
			mElements[2, 0] = m.M13;
			mElements[3, 0] = m.M14;
			mElements[0, 1] = m.M21;
			mElements[1, 1] = m.M22;
			mElements[2, 1] = m.M23;
			mElements[3, 1] = m.M24;
			mElements[0, 2] = m.M31;
			mElements[1, 2] = m.M32;
			mElements[2, 2] = m.M33;
			mElements[3, 2] = m.M34;
			mElements[0, 3] = m.M41;
			mElements[1, 3] = m.M42;
			mElements[2, 3] = m.M43;
			mElements[3, 3] = m.M44;
		}

		public Vector3 GetTranslation()
		{
			Vector3 result = new Vector3(0f, 0f, 0f);
			result.X = mElements[0, 3];
			result.Y = mElements[1, 3];
			result.Z = mElements[2, 3];
			return result;
		}

		public Microsoft.DirectX.Matrix GetRotationMatrix()
		{
			Microsoft.DirectX.Matrix matrix = DXMatrix;
			// Resetting the bottom row removes the translation and keeps the upper 3x3 part,
			// including any scale.
			matrix.M41 = 0f;
			matrix.M42 = 0f;
			matrix.M43 = 0f;
			matrix.M44 = 1f;
			return matrix;
		}

		public Vector3 GetRotation()
		{
			Vector3 result = new Vector3(1f, 1f, 1f);
			// Element [1,0] is taken as the sine of the X angle. Beyond ±0.998 it is snapped to
			// ±π/2, Z is fixed at 0, and Y comes from [0,2] and [2,2].
			if (mElements[1, 0] > 0.998f)
			{
				result.X = (float)Math.PI / 2f;
				result.Y = (float)Math.Atan2(mElements[0, 2], mElements[2, 2]);
				result.Z = 0f;
			}
			else if (mElements[1, 0] < -0.998f)
			{
				result.X = -(float)Math.PI / 2f;
				result.Y = (float)Math.Atan2(mElements[0, 2], mElements[2, 2]);
				result.Z = 0f;
			}
			else
			{
				result.X = (float)Math.Asin(mElements[1, 0]);
				result.Y = (float)Math.Atan2(0f - mElements[2, 0], mElements[0, 0]);
				result.Z = (float)Math.Atan2(0f - mElements[1, 2], mElements[1, 1]);
			}
			return result;
		}

		public Vector3 GetScale()
		{
			Vector3 result = new Vector3(1f, 1f, 1f);
			// Reads the diagonal as it stands; [0,0], [1,1] and [2,2] equal the axis scales only
			// when no rotation is mixed in.
			result.X = mElements[0, 0];
			result.Y = mElements[1, 1];
			result.Z = mElements[2, 2];
			return result;
		}

		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					// InvariantCulture keeps a dot as the decimal separator, matching the way
					// MatrixTransformation parses the text.
					stringBuilder.Append(mElements[i, j].ToString(CultureInfo.InvariantCulture) + " ");
				}
			}
			return stringBuilder.ToString().Trim();
		}
	}
}
