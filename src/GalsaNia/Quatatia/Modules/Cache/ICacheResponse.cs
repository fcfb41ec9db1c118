/*
 * A response that carries a checksum and a flag saying whether it matched.
 */
namespace GalsaNia.Quatatia.Modules.Cache
{
	public interface ICacheResponse
	{
		bool ChecksumMatches { get; set; }
		string Checksum { get; set; }
	}
}
