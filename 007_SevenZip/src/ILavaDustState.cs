using UnityEngine;

/// <summary> Интерфейс для определения событий пыли из-под лавы. </summary>
public interface ILavaDustState {
    /// <summary> Означает произошедшее событие state. </summary>
    void Event(LavaDustState state);
}
