/*
 * Packs the active sales slots among 0 to 7 into the first sidebar entries, in slot order, and
 * hides the unused entries. For example, active slots 1 and 4 fill entries 0 and 1.
 */
using UnityEngine;

public class sidesalemanager : MonoBehaviour {

public GameObject[] sides;
public static sidesalemanager me;

void Awake()
{
me = this;
for(int i = 0; i < sides.Length; i++)
{
sides[i].SetActive(false);
}
}


public void oncepersecond()
{
int placed = 0;
for(int i = 0; i < 8; i++)
	{
	if(GameSaleHandler.me.gamesinprogess[i] >= 0)
		{
		sides[placed].GetComponent<sidebarsaleinfomanager>().reset(i);
		placed++;
		}
	}

for(int i = placed; i < sides.Length; i++)
	{
	sides[i].SetActive(false);
	}
}
}
