/// <summary>
/// Enqueue is 0, the default. Each Force variant acts ahead of other windows, and the NotEnqueue
/// variants bypass the queue.
/// </summary>
public enum QueueType
{
    /// <summary> Добавить окно в очередь. </summary>
    Enqueue,

    /// <summary> Добавить окно в очередь в первый исходящий кадр. </summary>
    EnqueueFirst,

    /// <summary> Добавить окно в очередь в первый исходящий кадр до обработки других окон. </summary>
    EnqueueFirstForce,

    /// <summary> Удалить данное окно и добавить в очередь. </summary>
    EraseEnqueue,

    /// <summary> Удалить данное окно и добавить в очередь до обработки других окон. </summary>
    EraseEnqueueForce,

    /// <summary> Показать окно немедленно без добавления в очередь. </summary>
    NotEnqueue,

    /// <summary> Показать данное окно немедленно, даже если в настоящее время очередь на показ занята другим окном. </summary>
    NotEnqueueForce
}
