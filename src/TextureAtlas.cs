/*
 * Shows one tile of a four-by-four texture atlas on the renderer's material, chosen by models at
 * Awake. Each case sets the tile's lower-left offset in UV space, and the scale shrinks the
 * sampled area to a quarter in each direction.
 */
using UnityEngine;

public class TextureAtlas : MonoBehaviour 
{
	private float x;
	private float y;
	
	public enum Models
	{
		stuff,
		spear,
		shield1,
		shield2,
		axe,
		mace,
		sword,
		weaponKnight,
		knight,
		cleric,
		commander,
		fighter,
		mage,
		ranger
		
	}
	
	public Models models;
	
	void Awake()
	{
		switch(models)
		{
			// Rows run from y 0.75 at the top down to 0, and columns from x 0 rightward in steps
			// of 0.25; sword, for example, is the third column of the second row.
			case Models.stuff:
				x = 0f;
				y = 0.75f;
				break;
				
			case Models.spear:
				x = 0.25f;
				y = 0.75f;
				break;
				
			case Models.shield1:
				x = 0.5f;
				y = 0.75f;
				break;
				
			case Models.shield2:
				x = 0.75f;
				y = 0.75f;
				break;
				
			case Models.axe:
				x = 0f;
				y = 0.5f;
				break;
				
			case Models.mace:
				x = 0.25f;
				y = 0.5f;
				break;
				
			case Models.sword:
				x = 0.5f;
				y = 0.5f;
				break;
				
			case Models.weaponKnight:
				x = 0.75f;
				y = 0.5f;
				break;
				
			case Models.knight:
				x = 0f;
				y = 0.25f;
				break;
				
			case Models.cleric:
				x = 0.25f;
				y = 0.25f;
				break;
				
			case Models.commander:
				x = 0.5f;
				y = 0.25f;
				break;
				
			case Models.fighter:
				x = 0.75f;
				y = 0.25f;
				break;
				
			case Models.mage:
				x = 0f;
				y = 0f;
				break;
				
			case Models.ranger:
				x = 0.25f;
				y = 0f;
				break;
				
		}
		
		renderer.material.mainTextureOffset = new Vector2(x, y);
		renderer.material.mainTextureScale = new Vector2(0.25f, 0.25f);
	}
	
	
	void Update () 
	{
	}
}
