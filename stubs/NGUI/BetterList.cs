// Stands in for NGUI's BetterList<T>: a growing list that exposes its buffer and size.
using System;

public class BetterList<T>
{
	public T[] buffer;
	public int size = 0;

	public T this[int i]
	{
		get { return buffer[i]; }
		set { buffer[i] = value; }
	}

	public void Add (T item)
	{
		if (buffer == null || size == buffer.Length)
		{
			T[] newList = (buffer != null) ? new T[Math.Max(buffer.Length << 1, 32)] : new T[32];
			if (buffer != null && size > 0) buffer.CopyTo(newList, 0);
			buffer = newList;
		}
		buffer[size++] = item;
	}
}
