// Stand-in for the UnityScript runtime's Array, as far as the game's scripts call it.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items = new List<object>();

		public int length { get { return items.Count; } }

		public object this[int index] { get { return items[index]; } set { items[index] = value; } }

		public void Add(object item) { items.Add(item); }
	}
}
