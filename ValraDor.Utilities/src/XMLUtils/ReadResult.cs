/*
 * Two separate success-or-failure enums, one for read results and one for validation results.
 */
namespace ValraDor.Utilities.XMLUtils
{
	public enum ReadResult
	{
		Success,
		Failed
	}
	public enum ValidationResult
	{
		Success,
		Failed
	}
}
