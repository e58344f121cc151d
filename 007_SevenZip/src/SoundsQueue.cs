/*
 * Queue with InsertFirst, which rebuilds the queue to put one item in front.
 */
using System.Collections.Generic;

public class SoundsQueue<T> : Queue<T> {
	public void InsertFirst(T item) {
		T[] oldQueue = ToArray();
		Clear();
		Enqueue(item);
		foreach (var queueItem in oldQueue) Enqueue(queueItem);
	}
}
