using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public static CameraFollow CamFollow;
	// 0-2 Magnet, JumpingShoe, Twox; 3 Chatur; 4 level item; 5 city bonus item; 26 Chatur in Hindi
	public Mesh[] PwrupsCollctbls;

	void Awake () {
		CamFollow = this;
	}

	// Takes each spawn flag that Player raises: puts that pickup ahead of the player and lowers the flag.
	void Update () {
		if (Player.ShouldSpawnPowerup) {
			Player.ShouldSpawnPowerup = false;
			int i = Random.Range (0, 3);
			Spawn (new string[] {"Magnet", "JumpingShoe", "Twox"}[i], "Untagged", i);
		}
		if (Player.ShouldSpawnChatur) {
			Player.ShouldSpawnChatur = false;
			Spawn ("Chatur", "Untagged", 3);
		}
		if (Player.ShouldSpawnItem) {
			Player.ShouldSpawnItem = false;
			Spawn ("Collectible", "Collectible", 4);
		}
		if (Player.ShouldSpawnCityCollectible) {
			Player.ShouldSpawnCityCollectible = false;
			Spawn ("BonusItem", "BonusItem", 5);
		}
	}

	void Spawn (string pickupName, string pickupTag, int mesh) {
		GameObject pickup = new GameObject (pickupName);
		pickup.tag = pickupTag;
		pickup.AddComponent<BoxCollider> ();
		pickup.AddComponent<MeshFilter> ().mesh = PwrupsCollctbls[mesh];
		pickup.transform.position = Player.PlayerGO.transform.position + new Vector3 (0, 0, 10);
	}
}
