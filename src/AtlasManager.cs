using System.Collections.Generic;
using QFramework;
using UnityEngine;

/// <summary>
/// Sprites by atlas and name. The game ships no art, so each sprite is a blank one named after the
/// request, made once and then reused. AtlasManager.Instance is Singleton&lt;AtlasManager&gt;.Instance.
/// </summary>
public class AtlasManager : Singleton<AtlasManager>
{
    Dictionary<string, Sprite> dic_AllSprite = new Dictionary<string, Sprite>();

    AtlasManager()
    {
    }

    public Sprite FnGetSprite(string atlasName, string spriteName)
    {
        string tKey = atlasName + "/" + spriteName;
        Sprite tSprite;
        if (!dic_AllSprite.TryGetValue(tKey, out tSprite))
        {
            tSprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            tSprite.name = spriteName;
            dic_AllSprite.Add(tKey, tSprite);
        }

        return tSprite;
    }
}
