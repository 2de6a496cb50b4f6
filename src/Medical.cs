/*
 * On ApplyDamage, sets Player.lifeValue to 100, broadcasts feedback messages and destroys this
 * object.
 */
using UnityEngine;

public class Medical : MonoBehaviour 
{
	public void ApplyDamage ()
    {
		Messenger<string>.Broadcast ("showKillEnemyMsg", "+Blood");
		Player.lifeValue = 100;
		Messenger.Broadcast("DrinkMedkitSound");
		Messenger.Broadcast ("updatePlayData");
		Object.DestroyObject (gameObject);
	}
}
