/*
 * Spawns props at random points on a line while a game runs. Good props come from a fixed array,
 * and bad props come from a growing prefix of a list. Game events start and stop spawning and
 * reset its timers. The delay between spawns shrinks as level time grows, and a random sound plays
 * for each spawn.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof(AudioSource))]
public class SpawnObjects : MonoBehaviour {
	
	public GameObject[] goodObjects;
	public List<GameObject> badProps;
	
	public Vector3 minSpawnPosition;
	public Vector3 maxSpawnPosition;
	public float startDelay = 1f;
	[Range (0, 1f)]
	public float timeUntilNoIntros = 0.5f;
	public AudioClip[] spawnSounds;
	public int initialBadObjectIndex = 4;
	public float timeBetweenNewProps = 10f;
	
	void Start () {
		var offscreen = new Vector3 (0f, -100f, 0f);
		
		// Each prefab is instantiated once far below the view and destroyed at once.
		foreach (var p in goodObjects) {
			Destroy (Instantiate (p, offscreen, Quaternion.identity));
		}
		
		foreach (var p in badProps) {
			Destroy (Instantiate (p, offscreen, Quaternion.identity));
		}
	}
	
	GameObject RandomGoodProp () {
		return goodObjects [Random.Range (0, goodObjects.Length)];
	}
	
	GameObject RandomBadProp () {
		// Only the first _spawnIndex entries can be picked, so the list order decides which bad
		// props appear first.
		return badProps [Random.Range (0, _spawnIndex)];
	}
	
	void FixedUpdate () {
		if (!_spawning) return;
		
		_newPropTimer -= Time.deltaTime;
		if (_newPropTimer < 0) {
			_newPropTimer = timeBetweenNewProps;
			// Every timeBetweenNewProps seconds one more bad prop becomes available, up to the
			// length of the list.
			_spawnIndex = Mathf.Min (_spawnIndex + 1, badProps.Count);
		}
		
		_spawnTime -= Time.deltaTime;
		
		if (_spawnTime < 0f) {
			// A single random factor places the spawn point on the straight line between the two
			// corners, not anywhere inside the box.
			var spawnPosition = minSpawnPosition + Random.Range (0f, 1f) * (maxSpawnPosition - minSpawnPosition);
			GameObject instantiated;
			
			// Range over integers 0 to 4 yields 3 or 4 for a good prop, so good props are picked
			// about 2 times in 5.
			if (Random.Range (0, 5) > 2) {
				instantiated = Instantiate (RandomGoodProp (), spawnPosition, Quaternion.Euler (0f, 0f, Random.Range (0, 360))) as GameObject;
				// Wee props keep no rotation and are held near the centre with local x clamped to
				// ±0.1. Stretched props get no spin.
				if (instantiated.GetComponent <Prop> ().factType == FunFact.PropType.Wee) {
					instantiated.transform.localRotation = Quaternion.identity;
					
					var p = instantiated.transform.localPosition;
					p.x = Mathf.Clamp (p.x, -0.1f, 0.1f);
					instantiated.transform.localPosition = p;
				}
				else if (instantiated.GetComponent <Prop> ().factType != FunFact.PropType.Stretched) {
					instantiated.rigidbody.AddRelativeTorque (Random.rotation.eulerAngles * 0.3f);
				}
			}
			else {
				instantiated = Instantiate (RandomBadProp (), spawnPosition, Random.rotation) as GameObject;
				instantiated.rigidbody.AddTorque (Random.rotation.eulerAngles * 0.5f);
			}
			
			var rate = 1/(1f + Game.LevelRelativeTime * 1.5f);
		
			// At relative time 0 the rate is 1 and the next spawn comes in 0.75 to 2.25 seconds.
			// At 1 the rate is 0.4, giving 0.3 to 0.9 seconds.
			_spawnTime = 0.75f * rate + Random.Range (0f, 1.5f * rate);
			
			audio.PlayOneShot (spawnSounds [Random.Range (0, spawnSounds.Length)], AudioListener.volume);
		}
	}
	
	void OnGameStart () {
		_spawning = true;
		_spawnTime = startDelay;
		_spawnIndex = initialBadObjectIndex;
		_newPropTimer = timeBetweenNewProps;
	}
	
	void OnGameEnded () {
		_spawning = false;
	}
	
	void OnGameExit () {
		_spawning = false;
	}
	
	bool _spawning;
	
	float _spawnTime;
	int _spawnIndex;
	float _newPropTimer;
}
