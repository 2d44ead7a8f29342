/*
 * Bundles a skill's unlock level, level, combat values, timings and upgrade cost as public fields,
 * with no methods of its own.
 */
using UnityEngine;

public class Skill
{
					public string		name;
					public bool			available;
					public int			requierLevel;
					public int			level;
					public Vector2		damage; //min, max
					public int			critical;
					public float		radius;
					public float		time;
					public float		cooldown;
					public int			dodge;
					public int			requierGoldToUpgrade;
}
