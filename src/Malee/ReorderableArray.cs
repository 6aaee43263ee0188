using UnityEngine;
using System;

namespace Malee
{
	public class ReorderableAttribute : PropertyAttribute
	{
		
		public bool add;
		public bool remove;
		public bool draggable;
		public string headerNameProperty;
		
		/// <summary>
		/// With no header property, add, remove and drag are all on.
		/// </summary>
		public ReorderableAttribute () : this(null)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="Malee.ReorderableAttribute"/> class.
		/// </summary>
		/// <param name='headerNameProperty'>
		/// Name of the property used as the element header
		/// </param>
		public ReorderableAttribute (string headerNameProperty) : this(true, true, true, headerNameProperty)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Malee.ReorderableAttribute"/> class.
		/// </summary>
		/// <param name='add'>
		/// True if plus sign should be shown
		/// </param>
		/// <param name='remove'>
		/// True if minus sign should be shown
		/// </param>
		/// <param name='draggable'>
		/// True if items should draggable
		/// </param>
		/// <param name='headerNameProperty'>
		/// Name of the property used as the element header
		/// </param>
		public ReorderableAttribute (bool add, bool remove, bool draggable, string headerNameProperty = null)
		{
			this.add = add;
			this.remove = remove;
			this.draggable = draggable;
			this.headerNameProperty = headerNameProperty;
		}
		
	}
	
	/// <summary>
	/// Serializable base for arrays that can be reordered in the inspector; subclasses fix T so
	/// Unity can serialize it.
	/// </summary>
	[Serializable]
	public abstract class ReorderableArray<T>
	{
		/* private members */
		[SerializeField]
		private int id;
		
		/*
		 * Types and Constructors
		 */
		public ReorderableArray() : this(0)
		{}
		
		public ReorderableArray(int length)
		{
			array = new T[length];
		}
		
		[SerializeField]
		private T[] array = new T[0];

		/*
		 * Index [] Operator
		 */
		public T this [int index]
		{
			get { return array[index]; }
			set { array[index] = value; }
		}
		
		public int Length
		{
			get { return array.Length; }
		}

		public T[] Array
		{
			get { return array; }
		}
		
		
		/// <summary>
		/// Add the specified value.
		/// </summary>
		/// <param name='value'>
		/// Value.
		/// </param>
		public void Add(T value)
		{
			// Add grows the array by one, copying every element each time, so adding n items costs
			// O(n squared).
			System.Array.Resize(ref array, array.Length + 1);
			array[array.Length - 1] = value;
		}
		
		/// <summary>
		/// Remove the specified value.
		/// </summary>
		/// <param name='value'>
		/// Value.
		/// </param>
		public void Remove(T value)
		{
			// Only the first matching element is removed; when nothing matches, the array stays
			// the same.
			int index = System.Array.IndexOf(array, value);
			
			if(index >= 0)
			{
				int oldLength = array.Length;
				T[] newArray = new T[oldLength - 1];
				
				// The elements before index are copied, then the tail is shifted left one place.
				// For length 5 and index 2, items 0 and 1 are copied, then items 3 and 4.
				System.Array.Copy(array, newArray, index);
				System.Array.Copy(array, index + 1, newArray, index, oldLength - (index + 1));
				array = newArray;
			}
		}
		
	}
}
