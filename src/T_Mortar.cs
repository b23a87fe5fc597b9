/*
 * A tower that adds nothing of its own and uses Tower's behaviour unchanged.
 */
using UnityEngine;

public class T_Mortar : Tower {
	
}
