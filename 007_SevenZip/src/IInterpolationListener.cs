/// <summary> Интерфейс для объектов, требующих уведомления об успешном завершении интерполяции. </summary>
public interface IInterpolationListener
{
	/// <summary>
	/// Passes the interpolator itself, so one listener can tell several interpolators apart.
	/// </summary>
	void InterpolationEnd(InterpolationState state, Interpolator interpolator);
}
