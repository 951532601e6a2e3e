/*
 * Names three regression curve kinds: linear, logarithmic and power, each selectable by value.
 */
namespace ValraDor.Utilities.Regression
{
	public enum RegressionType
	{
		Linear,
		Logarithmic,
		Power
	}
}
