using UnityEngine;

public class ParkTextrues : MonoBehaviour
{

	public Color color;
	public Vector2 vec= Vector2.zero;
	public float speed = 1;
	// Use this for initialization
	void Start ()
	{
		this.GetComponent<Renderer>()
				.material.SetColor ("_TintColor", color);
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Advances by speed per second. For example, a speed of 0.5 makes the offset travel from 0
		// to 1 in two seconds.
		vec.x+= speed * Time.deltaTime;
		
		this.GetComponent<Renderer>()
				.material.SetTextureOffset ("_MainTex", vec);

		// Resets once the offset passes 1. The value set this frame can briefly exceed 1, but
		// vec.x never grows without bound.
		if(vec.x>1)
		{
			vec.x = 0;
		}
	
	}
}
