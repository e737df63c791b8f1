using UnityEngine;

//This class is for cycling through caustic textures creating an illusion of kinetic caustics that move and change over time
//Used in levels and levelReplicator scenes
//Attach onto Projector game object in each scene

public class causticEffect : MonoBehaviour {

	//fields
	public Texture[] caustics;

	private Projector projector;
	private int curTex;

	//methods
	void Start () {
		
		//initialise fields
		projector = GetComponent<Projector> ();
		curTex = 0;
	}
	
	/// <summary>
	/// Advances one texture per physics step, wrapping to the first, so animation speed follows the
	/// fixed timestep; an empty caustics array would fail on indexing.
	/// </summary>
	void FixedUpdate () { //every fixed update...
		curTex++; //curTex increments by one

		if (curTex >= caustics.Length) { //if the ned of caustics array has been reached, go back to start of array
			curTex = 0;
		}

		projector.material.SetTexture ("_ShadowTex", caustics [curTex]); //changes the current texture to the indexed value in caustics array
	}
}
