// Stand-in for the UnityScript/Boo runtime helpers (Boo.Lang, Boo.Lang.Runtime, UnityScript.Lang) that code decompiled from UnityScript calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Boo.Lang
{
	/// <summary>
	/// A callable value. The scripts store callbacks in it (from `new Action(M)` or
	/// `new AnonymousDelegate(M)`) and fire them with `Call(new object[0])`.
	/// </summary>
	public class ICallable
	{
		readonly Delegate target;

		ICallable(Delegate target) { this.target = target; }

		/// <summary>Invokes the wrapped delegate; the arguments are passed only when it takes parameters.</summary>
		public object Call(object[] args)
		{
			MethodInfo invoke = target.GetType().GetMethod("Invoke");
			int parameterCount = invoke != null ? invoke.GetParameters().Length : target.Method.GetParameters().Length;
			try
			{
				return target.DynamicInvoke(parameterCount == 0 ? null : args);
			}
			catch (TargetInvocationException e) when (e.InnerException != null)
			{
				// Let the callback's own exception surface, as a direct call would.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		public static implicit operator ICallable(Delegate d)
		{
			return d == null ? null : new ICallable(d);
		}
	}
}

namespace Boo.Lang.Runtime
{
	/// <summary>The operators that UnityScript compiles to calls rather than to C# operators.</summary>
	public static class RuntimeServices
	{
		// UnityScript `+` with a string operand: concatenation, a null operand adding nothing.
		public static string op_Addition(string lhs, string rhs) { return string.Concat(lhs, rhs); }

		public static string op_Addition(string lhs, object rhs) { return string.Concat(lhs, rhs); }

		public static string op_Addition(object lhs, string rhs) { return string.Concat(lhs, rhs); }

		/// <summary>UnityScript `==` on untyped operands.</summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;

			// Engine objects (or null against one): Unity's ==, so a destroyed object equals null.
			bool lhsEngine = lhs == null || lhs is UnityEngine.Object;
			bool rhsEngine = rhs == null || rhs is UnityEngine.Object;
			if (lhsEngine && rhsEngine) return (lhs as UnityEngine.Object) == (rhs as UnityEngine.Object);

			if (lhs == null || rhs == null) return false;

			return lhs.Equals(rhs);
		}

		public static bool op_Equality(object lhs, object rhs) { return EqualityOperator(lhs, rhs); }

		/// <summary>
		/// Converts a value to the type a typed variable needs (the cast UnityScript inserts after
		/// reading an untyped value, e.g. the current item of a for-in loop).
		/// </summary>
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType == null) return value;
			if (toType.IsInstanceOfType(value)) return value;

			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType))
				return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);

			throw new InvalidCastException("Cannot convert " + value.GetType().FullName + " to " + toType.FullName + ".");
		}
	}
}

namespace UnityScript
{
	// `using UnityScript;` appears in the scripts; a namespace exists only while it holds a type.
	internal static class UnityScriptNamespace { }
}

namespace UnityScript.Lang
{
	/// <summary>UnityScript's growable Array: a list of untyped items.</summary>
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public Array() { }

		/// <summary>Item count; setting it truncates or pads with null.</summary>
		public int length
		{
			get { return items.Count; }
			set
			{
				if (value < 0) throw new ArgumentOutOfRangeException("value");
				if (value < items.Count) items.RemoveRange(value, items.Count - value);
				while (items.Count < value) items.Add(null);
			}
		}

		/// <summary>Reading outside the array throws; writing past the end grows it (padding with null).</summary>
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				if (index >= items.Count) length = index + 1;
				items[index] = value;
			}
		}

		public void Push(object value) { items.Add(value); }

		public void push(object value) { items.Add(value); }

		public void clear() { items.Clear(); }

		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }

		/// <summary>A built-in array (e.g. from string.Split) becomes an Array holding copies of its elements.</summary>
		public static implicit operator Array(System.Array array)
		{
			if (array == null) return null;
			Array result = new Array();
			foreach (object item in array) result.items.Add(item);
			return result;
		}
	}

	/// <summary>The `.length` that UnityScript reads on built-in arrays and strings.</summary>
	public static class Extensions
	{
		public static int get_length(System.Array array) { return array.Length; }

		public static int get_length(string text) { return text.Length; }
	}

	public static class UnityBuiltins
	{
		// parseInt on a value that is already an int (an enum cast to int) is the value itself.
		public static int parseInt(int value) { return value; }
	}

	/// <summary>The for-in loop of UnityScript: its enumerator, and the write-back of the loop variable.</summary>
	public static class UnityRuntimeServices
	{
		/// <summary>
		/// Enumerates a collection (a list, an array, a Transform's children: anything IEnumerable),
		/// or else the single object itself. Null gives an empty loop.
		/// </summary>
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null) return new object[0].GetEnumerator();
			IList list = obj as IList;
			if (list != null) return new ListEnumerator(list);
			IEnumerable enumerable = obj as IEnumerable;
			if (enumerable != null) return enumerable.GetEnumerator();
			return new object[] { obj }.GetEnumerator();
		}

		/// <summary>
		/// Called after the loop body uses the loop variable: writes it back into the list slot it
		/// came from, so a changed value-type item (a struct) is kept. For reference-type items (all
		/// the scripts' loops: GameObject, Transform, a class) the slot already holds that object and
		/// nothing changes.
		/// </summary>
		public static void Update(IEnumerator enumerator, object newValue)
		{
			ListEnumerator listEnumerator = enumerator as ListEnumerator;
			if (listEnumerator != null) listEnumerator.WriteBack(newValue);
		}

		// Walks a list by index, so writing an item back does not invalidate the loop.
		sealed class ListEnumerator : IEnumerator
		{
			readonly IList list;
			int index = -1;

			public ListEnumerator(IList list) { this.list = list; }

			public object Current { get { return list[index]; } }

			public bool MoveNext()
			{
				if (index < list.Count) index++;
				return index < list.Count;
			}

			public void Reset() { index = -1; }

			public void WriteBack(object value)
			{
				if (value == null || !value.GetType().IsValueType) return;
				if (index < 0 || index >= list.Count || list.IsReadOnly) return;
				if (Equals(list[index], value)) return;
				list[index] = value;
			}
		}
	}
}
