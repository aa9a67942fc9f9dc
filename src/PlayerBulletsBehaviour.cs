/*
 * Moves a player bullet forward along world z, applies its hit on trigger contact, and removes it
 * after a fixed lifetime. Awake caches the attack value and the police boss's damage component. A
 * hit on traffic destroys that vehicle. A hit on police lowers its health and sets the boss
 * damaged flag, and the run ends when health reaches zero.
 */
using UnityEngine;

public class PlayerBulletsBehaviour : MonoBehaviour 
{
	public GameObject hitExplorsion;
	
	protected	float damage;
	
	private damage objectDamage;
	
	private bool flag=false;
	private float lastTime;
	private void Awake()
	{
		// A lifetime of 0.9 s at 150 units per second gives at most about 135 units of travel
		// before destroySelf runs; a hit cancels this with CancelInvoke.
		this.Invoke("destroySelf",0.9f);
		
		damage = SuperWingsController.Instance.PlayerAttack;
		
		if(objectDamage==null)
		{
			GameObject police = GameObject.FindGameObjectWithTag("Police");
			if(police!=null)
			{
				objectDamage = police.transform.Find("BossTargetPoint").GetComponent<damage>();
			}
		}
	}

	private void Update () 
	{
		transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z+Time.deltaTime*150.0f);
		
	}
	
	private void destroySelf()
	{
		// The bullet's parent object is destroyed, so the bullet goes with it.
		if(gameObject.transform.parent)
			Destroy (gameObject.transform.parent.gameObject);
		if(objectDamage)
			objectDamage.setDamagedFlag(false);
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.transform.gameObject.tag=="Traffic")							// VEHICLE AS
		{
			Instantiate(hitExplorsion,transform.position,Quaternion.identity);
			
			OpponentKinematics traffic = other.gameObject.GetComponent<OpponentKinematics>();
            OnTheRunEffectsSounds.Instance.PlayFxSoundInPosition(transform.position, OnTheRunObjectsPool.ObjectType.Explosion);
			traffic.SendMessage("OnOpponentDestroyed");
			CancelInvoke();
			if(gameObject.transform.parent)
				Destroy (gameObject.transform.parent.gameObject);
		}
        
		if(other.transform.gameObject.tag=="Police")					// POLIZEI AS
		{
			if(objectDamage)
				objectDamage.setDamagedFlag(true);
			Instantiate(hitExplorsion,transform.position,Quaternion.identity);
			
			OpponentKinematics police = other.gameObject.GetComponent<OpponentKinematics>();
			
			if(police.HealthPoint > 0)
			{
				// With no positive attack value each hit removes one point, e.g. health 3 drops to
				// 2.
				if(damage>0.0f)
				{
					police.HealthPoint -= damage;
				}
				else
				{
					police.HealthPoint --;
				}

				if(police.HealthPoint<=0)
				{
					
					police.SendMessage("ActivateBossBigBang");
					
					OnTheRunEffectsSounds.Instance.PlayFxSoundInPosition(transform.position, OnTheRunObjectsPool.ObjectType.Explosion);	
					
					
					// Finishing the boss ends the run: one star is set, the current game time is
					// recorded, then OnTimeEnded is broadcast to the level.
					OnTheRunSingleRunMissions.Instance.CurrStars=1;
					OnTheRunSingleRunMissions.Instance.realTotal_time=TimeManager.Instance.GameTime;
					Debug.Log("game over here");
					LevelRoot.Instance.BroadcastMessage("OnTimeEnded");
				}
			}
			CancelInvoke();
			if(gameObject.transform.parent)
				Destroy (gameObject.transform.parent.gameObject);
		}	
	}
}
