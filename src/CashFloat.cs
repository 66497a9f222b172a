/*
 * Shows a cash label that floats upward and then destroys itself. DisplayCashFloat loads the
 * prefab once from Resources, spawns it at a position, writes the text to both text meshes and
 * starts the motion.
 */
using UnityEngine;

public class CashFloat : MonoBehaviour {

	public float speed = 1f;
	public float DisplayTime = 2f;

	private float time_count;

	/// <summary>
	/// Prefab instances keep this false until DisplayCashFloat sets it, so an unspawned label
	/// neither moves nor expires.
	/// </summary>
	public bool active = false;
	public TextMesh txtText;
	public TextMesh txtShadow;

	public static GameObject prefab;

	// Update is called once per frame
	void Update () {
		 if(this.active){
			this.transform.Translate(Vector3.up * Time.deltaTime * speed);
			this.time_count += Time.deltaTime;
			// With the default speed of 1 and DisplayTime of 2, the label rises about two units
			// before it is destroyed.
			if(this.time_count > DisplayTime){
				Destroy(this.gameObject);
			}
		}
	}

	public void setText(string str){
		if(this.txtText != null){
			this.txtText.text = str;
		}
		if(this.txtShadow != null){
			this.txtShadow.text = str;
		}
	}
	
	public static void DisplayCashFloat(Vector3 pos, string cash_desc){

		if(prefab == null){
			prefab = Resources.Load("Prefabs/CashFloat", typeof(GameObject)) as GameObject;
		}

		if(prefab != null){
			GameObject go = Instantiate(prefab, pos, Quaternion.identity) as GameObject;
			if(go != null){
				CashFloat cf = go.GetComponent<CashFloat>();
				cf.setText(cash_desc);
				cf.active = true;
			}
		}
	}
}
