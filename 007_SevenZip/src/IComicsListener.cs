/*
 * Callback for named comics animation events, delivered as a string.
 */
using UnityEngine;

public interface IComicsListener {
    void ComicsAnimEvent(string eventName);
}
