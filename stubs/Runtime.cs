// Stand-in for the runtime helpers of Boo (Boo.Lang.Runtime.RuntimeServices) and UnityScript
// (UnityScript.Lang.UnityBuiltins, UnityRuntimeServices) that scripts compiled from UnityScript
// call. Neither library is served by a registry; these do what the names say and no more.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>The value as toType: itself if it is one, a conversion for plain values, null for null.</summary>
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (value is IConvertible) return Convert.ChangeType(value, toType);
			throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType);
		}

		/// <summary>Equality as the operands' own == operator gives it, else Equals.</summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			object known = lhs ?? rhs;
			System.Reflection.MethodInfo op = known.GetType().GetMethod("op_Equality", new[] { known.GetType(), known.GetType() });
			if (op != null) return (bool)op.Invoke(null, new[] { lhs, rhs });
			return lhs != null && lhs.Equals(rhs);
		}

		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		/// <summary>The whole part of value.</summary>
		public static int parseInt(float value) { return (int)value; }
	}

	public static class UnityRuntimeServices
	{
		/// <summary>An enumerator over a list by index, so that Update can write the current item back.</summary>
		class ListEnumerator : IEnumerator
		{
			public readonly IList list;
			public int index = -1;
			public ListEnumerator(IList list) { this.list = list; }
			public object Current { get { return list[index]; } }
			public bool MoveNext() { return ++index < list.Count; }
			public void Reset() { index = -1; }
		}

		public static IEnumerator GetEnumerator(object collection)
		{
			return collection is IList list ? new ListEnumerator(list) : ((IEnumerable)collection).GetEnumerator();
		}

		/// <summary>Writes value back as the enumerator's current item, where it has changed.</summary>
		public static void Update(IEnumerator enumerator, object value)
		{
			if (enumerator is ListEnumerator e && !ReferenceEquals(e.Current, value)) e.list[e.index] = value;
		}
	}
}
