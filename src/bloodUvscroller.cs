/*
 * Steps the main and bump texture offsets by UVoffsetrate every Animtime seconds, and destroys the
 * object once the x offset reaches 1.
 */
using UnityEngine;

public class bloodUvscroller : MonoBehaviour {
	public Vector2 UVoffsetrate;
	Vector2 UVoffset = Vector2.zero;

	public float Animtime=0.03f;
	public string colorname;
	public string normalname;

	Renderer rend;
	float nextstep;
	void Start () {
		rend = GetComponent<Renderer>();
		nextstep =  Time.time;
	}
	void Update () {
		if(Time.time > nextstep){
			UVoffset +=UVoffsetrate;
			nextstep = Time.time +Animtime;
		}
		if(rend.enabled){
			rend.material.SetTextureOffset ("_MainTex", UVoffset);
			rend.material.SetTextureOffset ("_BumpMap", UVoffset);
		}
		// An x rate of 0.1 ends it after ten steps; a zero or negative x rate never does.
		if(UVoffset.x >= 1){Destroy(gameObject);}
	}
}
