/*
 * Returns an array of the given length with every slot set to value; for reference types, all
 * slots share that one instance.
 */
using UnityEngine;

namespace SVGImporter.Utils
{
	public class SVGArrayUtils 
	{	
		public static T[] CreatePreinitializedArray<T>( T value, int length)
		{
			T[] _arr = new T[length];
			
			for(int i=0;i<length;i++) {
				_arr[i] = value;
			}
			
			return _arr;
		}
	}
}
