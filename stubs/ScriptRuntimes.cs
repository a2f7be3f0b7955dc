// Stand-in for the two script runtimes the scripts call: Boo's RuntimeServices and UnityScript's
// array extensions. Only the called members. Not their makers' code.
using System;
using System.Collections;
using System.Linq;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		/// <summary>Arrays are equal when their elements are; other values by Equals.</summary>
		public static bool op_Equality(object lhs, object rhs)
		{
			var a = lhs as Array;
			var b = rhs as Array;
			if (a != null && b != null) return a.Cast<object>().SequenceEqual(b.Cast<object>());
			return Equals(lhs, rhs);
		}
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array a) { return a.Length; }
	}
}
