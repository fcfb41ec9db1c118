/*
 * Collects the sprites from a raw object array and stores them together under the resource
 * definition's name.
 */
using System.Collections;
using System.Collections.Generic;
using GalsaNia.Core.Resources;
using UnityEngine;

public class SpritesTypeHandler : IResourceTypeHandler
{
	SpriteArrayRepository _spriteRepository;
	
	public SpritesTypeHandler(SpriteArrayRepository spriteRepository) {
		_spriteRepository = spriteRepository;
	}
	
	public IEnumerator Handle (ResourceDefinition def, object data)
	{
		List<Sprite> sprites = new List<Sprite>();
		
		// The cast fails unless data is an Object array; entries that are not sprites are skipped,
		// so an empty array may be stored.
		var objects = (Object[])data;
		
		foreach (var obj in objects) {
			if (obj is Sprite)
				sprites.Add(obj as Sprite);
		}
		
		_spriteRepository.SetSprites(def.name, sprites.ToArray());
		yield return null;
	}
}
