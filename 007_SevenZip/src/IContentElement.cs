using UnityEngine;

/// <summary>
/// Returns ContentContainer.IMediator, a nested type, so implementers depend on ContentContainer.
/// </summary>
public interface IContentElement
{
	// Интерфейс для получения контент-медиатора.
	// Контент-медиатор является одним из посредников между окном и тем, кого оно показывает.
	ContentContainer.IMediator GetContentMediator();
}
