// Интерфейс для объекта, представляющего быка.
public interface IBull
{
	// Взлет.
	void Fly();
}
