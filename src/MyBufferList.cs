/*
 * A growable list that keeps its array between frames: Clear only resets size, so the per-frame
 * mesh building (MainBackground.LateUpdate, A_EffectShow) does not reallocate.
 */
public class MyBufferList<T>{
	public T[] buffer;
	public int size = 0;

	public void Add(T item){
		if (buffer == null || size == buffer.Length) {
			T[] newList = new T[buffer == null ? 32 : buffer.Length * 2];
			if (buffer != null) {
				System.Array.Copy(buffer, newList, size);
			}
			buffer = newList;
		}
		buffer[size++] = item;
	}

	public void Clear(){
		size = 0;
	}

	/// <summary>
	/// A new array of exactly size items.
	/// </summary>
	public T[] ToArray(){
		T[] list = new T[size];
		if (size > 0) {
			System.Array.Copy(buffer, list, size);
		}
		return list;
	}
}
