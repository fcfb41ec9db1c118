/*
 * Carries a user's whole park as returned by the getCompleteParkOfUser call: the park, its sorted
 * paths and one list per kind of placed object. GetAllObjectsPackageWise regroups those lists into
 * two lazily built batches, all typed as VOParkObject.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GalsaNia.Quatatia.ValueObjects;


namespace GalsaNia.Quatatia.WebServices.DataTransfer
{
	public class GetCompleteParkOfUserResponse
	{
		
		public GetCompleteParkOfUserResponse ()
		{
		}
	
		public VOPark park {get;set;}
		public VOSortedPaths path {get;set;}
		public List<VOAnimal> animals {get;set;}
		public List<VOBuilding> buildings {get;set;}
		public List<VODecoration> decorations {get;set;}
		public List<VOEnclosure> enclosures {get;set;}
		public List<VOEnclosureObject> EnclosureObjects {get;set;}
		public List<VONpc> Npcs { get; set; }
		
		public IEnumerable<IEnumerable<VOParkObject>> GetAllObjectsPackageWise()
		{
			// Enclosures come first as a batch of their own, before every other kind of object.
			yield return enclosures.Cast<VOParkObject>();
			// The second batch joins five lists in this fixed order: buildings, decorations,
			// animals, enclosure objects, NPCs. If any of these lists is null, Cast or Concat
			// throws when this batch is reached.
			yield return buildings.Cast<VOParkObject>().Concat(decorations.Cast<VOParkObject>()).Concat(animals.Cast<VOParkObject>()).Concat(EnclosureObjects.Cast<VOParkObject>()).Concat(Npcs.Cast<VOParkObject>());
			
		}
	}
}
