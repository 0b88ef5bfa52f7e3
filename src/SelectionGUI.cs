/*
 * Lets the user build an object from fourteen parts using GUI buttons laid out in a 960x540
 * reference space that is scaled to the screen. Awake loads the button textures and part prefabs
 * from Resources, and OnGUI shows the build controls until OK is pressed, then a photo button.
 * Spawned parts are parented under "veltinis" so the rotate buttons turn them together, and the
 * static DetaleTMP keeps the last one spawned.
 */
using UnityEngine;
public class SelectionGUI : MonoBehaviour {
	private Matrix4x4 oldMatrix;
	private Matrix4x4 tMatrix;
	public GUISkin Skin;
	public GameObject SpawnPoint;
	public GameObject Veltinis;
	public Vector2 refRes = new Vector2(960,540);
	public Texture[] lengvas = new Texture[14];
	public GameObject[] Detales = new GameObject[14];
	public static GameObject DetaleTMP;
	public AudioClip[] sounds = new AudioClip[2]; 
	public AudioClip garsas1;
	private bool baigiau;
	private bool baigiau1;
	public static bool baigiau2;
	public static Texture2D textur;
	private int i;
	private int j;
	
	void Awake() {
		baigiau = false;
		Veltinis = GameObject.Find("veltinis");
		SpawnPoint = GameObject.Find("SpawnPoint");
		for(i = 0; i < 14; i++) {
			lengvas[i] = (Texture)Resources.Load("Textures/lengvas" + i, typeof (Texture));
		}
		for(i = 0; i <= 13; i++) {
			Detales[i] = (GameObject)Resources.Load("OBJ/Detale" + i, typeof(GameObject));	
		}
	}

	void OnGUI () {
		GUI.skin = Skin;
		oldMatrix = GUI.matrix;
		// A 1920x1080 screen gives a factor of 2 per axis, so a 60-unit button spans 120 pixels.
		tMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f * Screen.width / refRes.x, 1f * Screen.height / refRes.y, 1f));
		GUI.matrix = tMatrix;
		if(!baigiau) { 
			for(i = 0; i < 7; i++) {
				// For i = 0 this gives y = 65 + 60 * -1 = 5, and the second column's j - 8 gives y
				// = 5 for j = 7 too.
				if(GUI.Button(new Rect(refRes.x - 65, 65 + (60 * (i - 1)) ,60, 60), lengvas[i])) 
				{
					DetaleTMP = (GameObject)Instantiate(Detales[i], SpawnPoint.transform.position, Quaternion.identity);
				}
				
				// Re-parents the latest part on every pass so that it follows the rotation of
				// veltinis.
				if(DetaleTMP != null) {
					DetaleTMP.gameObject.transform.parent = Veltinis.gameObject.transform;
				}
			}
			for(j = 7; j < 14; j++) {
				if(GUI.Button(new Rect(refRes.x - 130, 65 + (60 * (j - 8)) ,60, 60), lengvas[j])) 
				{
					DetaleTMP = (GameObject)Instantiate(Detales[j], SpawnPoint.transform.position, Quaternion.identity);
				}
				
				if(DetaleTMP != null) {
					DetaleTMP.gameObject.transform.parent = Veltinis.gameObject.transform;
				}
			}
		if(GUI.Button(new Rect(0, refRes.y - 88.52459f, 99.99999f, 88.52459f), "", "X"))
		{
			// Removes only the part spawned most recently.
			Destroy(DetaleTMP);
		}
		if(GUI.Button(new Rect(99.99999f, refRes.y - 88.52459f, 99.99999f, 88.52459f), "", "OK"))
		{
			transform.position = new Vector3(-0.6476452f, 0.7235353f, 2.394283f);
			transform.rotation = new Quaternion(0.006299955f,0.9905967f,-0.04889973f,0.1276227f);
			baigiau = true;
			Sneka();
		}
		if(GUI.RepeatButton(new Rect(refRes.x/2 - 45, refRes.y - 45, 40, 40), "", "Left")) {
			Veltinis.gameObject.transform.Rotate(Vector3.forward, 40 * Time.deltaTime);
		}
		if(GUI.RepeatButton(new Rect(refRes.x/2 + 5, refRes.y - 45, 40, 40), "", "Right")) {
			Veltinis.gameObject.transform.Rotate(Vector3.forward, -40 * Time.deltaTime);
		}
		
	}
		
		
		if(baigiau && !Info.baigta) {
			if(GUI.Button(new Rect(refRes.x - 153,refRes.y - 93.5f,103f,93.5f), "", "buttonFoto")) 
			{
				AudioSource.PlayClipAtPoint(garsas1, transform.position);
				StartCoroutine(ScreenShot.Take(Info.userID, Info.id));
				print("Pliaukst");
				baigiau2 = true;
			
			}
		}
		// Restores the matrix so that later GUI drawing is unscaled.
		GUI.matrix = oldMatrix;
	}
	void Sneka() {
		GameObject audiosourse = GameObject.Find("Source");
		// Random.Range with int bounds excludes 2, so clip 0 or 1 is chosen.
		audiosourse.audio.clip = sounds[Random.Range(0, 2)];
		audiosourse.audio.Play();
	}
}
