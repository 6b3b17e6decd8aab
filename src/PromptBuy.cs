/*
 * Purchase confirmation popup that scales in elastically over one second and is then destroyed by
 * the next new touch. Product exposes its text label so the store menu can write the purchased
 * item's name after instantiating it.
 */
using UnityEngine;

public class PromptBuy : MonoBehaviour
{
	[SerializeField]
	private GUIText m_product;
	
	private bool m_finished;

  public GUIText Product
  {
    get {return m_product;}
  }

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
