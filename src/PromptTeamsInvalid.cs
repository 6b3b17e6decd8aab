/*
 * Popup shown by the team menu when the chosen teams are not valid. It scales in over one second,
 * ignores touches until then, and is destroyed by the next touch that begins.
 */
using UnityEngine;

public class PromptTeamsInvalid : MonoBehaviour 
{
	private bool m_finished;
	
	private void
	Awake()
	{
		m_finished = false;
	}
	
	private void
	Start()
	{
		iTween.ScaleFrom(gameObject, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 0.1f), 
												   "time", 1, 
												   "easetype", iTween.EaseType.easeOutElastic));
		
		Invoke("Finished", 1.0f);
	}
	
	private void
	Update()
	{
		foreach (Touch finger in Input.touches)
		{
			if (finger.phase == TouchPhase.Began)
			{
				Vector3 v = Vector3.zero;
				v.x = finger.position.x;
				v.y = finger.position.y;
				
				OnPointerDown(v);
			}
		}
	}
	
	private void
	OnPointerDown(Vector3 position)
	{
		if (m_finished)
		{
			Destroy (gameObject);
		}
	}
	
	private void
	Finished()
	{
			m_finished = true;
	}
}
