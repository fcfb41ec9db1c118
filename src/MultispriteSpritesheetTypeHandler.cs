/*
 * Loads every asset in an asset bundle, keeps only the sprites, and stores each one in the shared
 * sprite repository under its own name as a one-element array; subclasses can change that key by
 * overriding BuildSpriteName.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using GalsaNia.Core.Resources;

public class MultispriteSpritesheetTypeHandler : AssetBundleTypeHandler {
	SpriteArrayRepository _spriteRepository;
	
	public MultispriteSpritesheetTypeHandler(SpriteArrayRepository spriteRepository) {
		_spriteRepository = spriteRepository;
	}
	
	protected override IEnumerator ProcessAssetBundle(ResourceDefinition def, AssetBundle ab)
	{	
		var assets = ab.LoadAll();
		
		var enumerator = LoadAndAddSpritesheet(assets.OfType<Sprite>().ToArray(), def);
		// Steps the inner coroutine by hand so each value it yields reaches whoever runs this one.
		while (enumerator.MoveNext()) {
			yield return enumerator.Current;
		}
		
		yield return null;
	}
	
	IEnumerator LoadAndAddSpritesheet(Sprite[] sprites, ResourceDefinition def) {
		foreach (var each in sprites) {
			_spriteRepository.SetSprites(BuildSpriteName(each.name), new [] { each });
		}
		yield return null;
	}

	protected virtual string BuildSpriteName (string name)
	{
		return name;
	}
}
