/*
 * On Start, destroys its own object once the duration plus the start lifetime have passed, if it
 * has a non-looping ParticleSystem; DestroyPSystem does the same for another object without the
 * looping check.
 */
using UnityEngine;

public class PPFXAutodestruct : MonoBehaviour {

	private ParticleSystem ps;
	
	void Start(){
		ps = gameObject.GetComponent<ParticleSystem>();
		if(ps && ps.loop==false)
		{
			Destroy(gameObject,ps.duration+ps.startLifetime);
		}
		
	}
	public void DestroyPSystem( GameObject _ps)
	{
		ParticleSystem ps1 = _ps.GetComponent<ParticleSystem>();
		Destroy(_ps,ps1.duration+ps1.startLifetime);
	}
}
