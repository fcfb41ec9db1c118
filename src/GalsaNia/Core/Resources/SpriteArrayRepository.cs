/*
 * Handlers turn loaded data into assets. The asset-bundle handler casts its data and passes it to
 * a subclass coroutine, and the repository keeps sprite arrays by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GalsaNia.Core.Resources
{
	public class ResourceDefinition
	{
		public string name;
	}

	public interface IResourceTypeHandler
	{
		IEnumerator Handle(ResourceDefinition def, object data);
	}

	public abstract class AssetBundleTypeHandler : IResourceTypeHandler
	{
		public IEnumerator Handle(ResourceDefinition def, object data)
		{
			return ProcessAssetBundle(def, (AssetBundle)data);
		}

		protected abstract IEnumerator ProcessAssetBundle(ResourceDefinition def, AssetBundle ab);
	}

	public class SpriteArrayRepository
	{
		private readonly Dictionary<string, Sprite[]> sprites = new Dictionary<string, Sprite[]>();

		public void SetSprites(string name, Sprite[] sprites)
		{
			// Storing under a name that already exists replaces the earlier array.
			this.sprites[name] = sprites;
		}

		public Sprite[] GetSprites(string name)
		{
			// A name that was never stored throws KeyNotFoundException.
			return sprites[name];
		}
	}
}
