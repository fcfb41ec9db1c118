/*
 * A batch response type with no members.
 */
namespace GalsaNia.Quatatia.WebServices.DataTransfer
{
	public class ExecuteBatchResponse
	{
	}
}
