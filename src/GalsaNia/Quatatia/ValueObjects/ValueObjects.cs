/*
 * Empty types: six kinds of park object derived from VOParkObject, a park, sorted paths and seven
 * templates.
 */
namespace GalsaNia.Quatatia.ValueObjects
{
	public class VOParkObject { }
	public class VOAnimal : VOParkObject { }
	public class VOBuilding : VOParkObject { }
	public class VODecoration : VOParkObject { }
	public class VOEnclosure : VOParkObject { }
	public class VOEnclosureObject : VOParkObject { }
	public class VONpc : VOParkObject { }

	public class VOPark { }
	public class VOSortedPaths { }

	public class VOBuildingTemplate { }
	public class VOAttachementTemplate { }
	public class VOAnimalsTemplate { }
	public class VOEnclosureTemplate { }
	public class VOEnclosureObjectTemplate { }
	public class VONpcTemplate { }
	public class VODecorationTemplate { }
}
