/*
 * Checks whether a given handler appears in a delegate's invocation list, with overloads for
 * handlers of zero, one or two parameters. A null source or a null handler yields false.
 */
using UnityEngine;
using System;

namespace SVGImporter.Utils
{
	public static class SVGDeleagate 
	{
		public static bool IsRegistered(Delegate source, Action compare)
		{
			if(source == null || compare == null) {
				return false;
			}
			
			Delegate[] _delegates = source.GetInvocationList();
			if(_delegates == null || _delegates.Length == 0) {
				return false;
			}
			
			for(int i=0;i<_delegates.Length;i++) {
				// Delegate equality matches an entry with the same delegate type, target and
				// method, so the same method bound to a different instance does not count.
				if(_delegates[i] == compare) {
					return true;
				}
			}
			
			return false;
		}
		
		public static bool IsRegistered<T>(Delegate source, Action<T> compare)
		{
			if(source == null || compare == null) {
				return false;
			}
			
			Delegate[] _delegates = source.GetInvocationList();
			if(_delegates == null || _delegates.Length == 0) {
				return false;
			}
			
			for(int i=0;i<_delegates.Length;i++) {
				if(_delegates[i] == compare) {
					return true;
				}
			}
			
			return false;
		}
		
		public static bool IsRegistered<T1, T2>(Delegate source, Action<T1, T2> compare)
		{
			if(source == null || compare == null) {
				return false;
			}
			
			Delegate[] _delegates = source.GetInvocationList();
			if(_delegates == null || _delegates.Length == 0) {
				return false;
			}
			
			for(int i=0;i<_delegates.Length;i++) {
				if(_delegates[i] == compare) {
					return true;
				}
			}
			
			return false;
		}
	}
}
