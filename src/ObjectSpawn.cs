/*
 * Spawns one random prefab at startup at a random point in a fixed rectangle at depth 60, then
 * destroys it five seconds later. MakeInstance is the other spawn routine; it places the prefab
 * inside the first Border rectangle at depth 50 instead.
 */
using UnityEngine;

public class ObjectSpawn : MonoBehaviour {
	
	public GameObject[] prefabs;//InspectorView에서 등록할 프리팹 배열
	public Rect[] Border;//내부에서 스폰될 범위
	public float[] menu;
	private GameObject newGameObject;//스폰시킬 곳
	// Use this for initialization
	void Start () 
	{
		MakeInstance2(5);
	}

	void MakeInstance()
	{
		// With integer bounds, Random.Range excludes the upper value, so the index falls in 0 to
		// Length minus 1.
		int i = Random.Range(0, prefabs.Length);//Prefabs배열의 크기만큼 스폰됨
		// Border needs at least one element, because only Border[0] is read.
		Vector3 Position = new Vector3(Random.Range(Border[0].xMin,Border[0].xMax),Random.Range(Border[0].yMin,Border[0].yMax),50);//내부 범위를 움직일수 있도록
		newGameObject = (GameObject)Instantiate(prefabs[i], Position, prefabs[i].transform.localRotation);//스폰
	}
	
	void MakeInstance2(float time)
	{
		Vector3 objectVelocity = Vector3.zero;
		int i = Random.Range (0, prefabs.Length);
		float[] area = new float[4];
		area [0] = -70f;
		area [1] = 70f;
		area [2] = -70f;
		area [3] = -50; 
		// For example, x falls between -70 and 70 and y between -70 and -50.
		Vector3 Position = new Vector3(Random.Range(area[0],area[1]),Random.Range(area[2],area[3]),60);
		newGameObject = (GameObject)Instantiate (prefabs [i], Position, prefabs [i].transform.localRotation);
		objectVelocity.z = 0;
		objectVelocity.x = Random.Range (0.3f, 2.0f);
		objectVelocity.y = Random.Range (1.3f, 5.2f);

		Destroy (newGameObject, 5f);
	}
}
