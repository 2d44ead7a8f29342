/*
 * Holds one enemy's stats and runtime state as a serializable plain object. The constructor fills
 * level, price, score, health, armor and damage from a type string and sets the matching role
 * flag. The target, navigation, animation and behavior fields stay at their defaults for other
 * code to fill.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyClass {
	
	public string name;
	public int price;
	public int level;
	public int helth;
	public int armor;
	public int damage;
    public int mageDamage;
	public int score;
	
	public bool ranger;
	public bool fighter;
	public bool archer;
	public bool mage;
	public bool cleric;
	public bool commander;
    
    public bool hit;
    public bool fall;
	
	public Transform target;
    public NavMeshAgent navMeshAgent;
	public float speed;
	
	public bool alive;
	public bool start;
	public bool chase;
	public bool attack;
	public bool death;
	public bool idle;
	
	public Camera camera;
	public Transform helthBar;
	public Transform bloodObject;
    public Animator animator;
	
	/// <summary>
	/// Type matching is exact and case-sensitive. For any string other than the five listed, every
	/// field keeps its default, so name is null and all numbers are zero.
	/// </summary>
	public EnemyClass(string type){
		
		if(type == "ranger"){
			name = type;
			level = 1;
			price = 10;
			score = 100;
			helth = 30;
			armor = 0;
			damage = 15;
            mageDamage = 0;
			ranger = true;
		}
		else if(type == "mage"){
			name = type;
			level = 1;
			price = 200;
			score = 250;
			helth = 45;
			armor = 7;
			damage = 25;
			mage = true;
			
		}
		else if(type == "fighter"){
			name = type;
			level = 1;
			price = 15;
			score = 150;
			helth = 35;
			armor = 7;
			damage = 20;
			fighter = true;
		}
		else if(type == "commander"){
			name = type;
			level = 1;
			price = 45;
			score = 450;
			helth = 60;
			armor = 10;
			damage = 30;
			commander = true;
		}
		else if(type == "cleric"){
			name = type;
			level = 1;
			price = 30;
			score = 300;
			helth = 50;
			armor = 7;
			damage = 25;
			cleric = true;
		}
	}
}
