/*
 * Aims an object at the Player-tagged object and shoots at it when it comes close. Each frame it
 * measures the distance between the player and enemyrotation. Within 100 units it turns toward the
 * player. Within 25 units it fires at most once every 4 seconds, spawning an effect and a bullet
 * at spawnPoint. The fire sound plays only when the Utils.Sound pref is 1.
 */
using UnityEngine;

public class CheckDistnce : MonoBehaviour {
	public AudioSource fire_sound;
	public GameObject enemyrotation;
    private Vector3 initialPosition;
    private float dist;
    private GameObject target;
    private Vector3 targetPoint;
    private Quaternion targetRotation;
    public Transform spawnPoint;
	public GameObject bulletObject;
	public GameObject fireEffect;
	private float nextFireTime;
    // Use this for initialization
    void Start()
    {
        // Update reads target every frame, so a Player-tagged object must exist when Start runs.
        target = GameObject.FindWithTag("Player");
    }
    // Update is called once per frame
    void Update()
    {
        dist = Vector3.Distance(target.transform.position, enemyrotation.transform.position);

        if (dist <= 100)
        {
            // The player's height is replaced by this object's own y, so the aim vector ignores
            // the player's vertical position.
            targetPoint = new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z) - enemyrotation.transform.position;
            targetRotation = Quaternion.LookRotation(targetPoint, Vector3.up);
            // A factor of deltaTime*2 covers a fraction of the remaining angle each frame (about
            // 3% at 60 fps), so the turn eases in rather than snapping.
            transform.rotation = Quaternion.Slerp(enemyrotation.transform.rotation, targetRotation, Time.deltaTime * 2);
            /*Fire Control*/
            if (dist <= 25 && Time.time > nextFireTime)
            {
                fire();
				if(PlayerPrefs.GetInt(Utils.Sound) == 1)
				{
					fire_sound.Play();
				}
                // nextFireTime starts at 0, so the first shot fires as soon as the player is
                // within 25 units; each later shot waits 4 seconds.
                nextFireTime = Time.time + 4;
            }
        }
    }
	
	void fire(){
		Instantiate(fireEffect, spawnPoint.position, spawnPoint.rotation);
		Instantiate(bulletObject, spawnPoint.position, spawnPoint.rotation);
	}
}
