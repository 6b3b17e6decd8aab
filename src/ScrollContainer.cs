/*
 * Horizontal carousel that slides this object so one child from m_objects sits at the object's
 * starting position. A touch beginning inside m_touchArea starts a drag that moves the container
 * with the finger. On release, the drag distance picks the next item, the previous item or a snap
 * back, wrapping at both ends. All selection changes go through DisplayObject, which tweens the
 * move and updates m_selected.
 */
using UnityEngine;

public class ScrollContainer : MonoBehaviour 
{
  public Button m_next;

  [Range(0.0f,1.0f)]
  public float m_minimunDrag;
	/// <summary>
	/// Compared against touch positions divided by screen size, so it is in normalized 0 to 1
	/// screen units.
	/// </summary>
	public Rect m_touchArea;
	public Transform m_default;
	public Transform[] m_objects;

  protected int m_selected;

	private Vector3 m_previousPointer;
	private Vector3 m_pointerDown;
	private Vector3 m_initialPosition;
	private bool m_dragging;
	
	public int 
	SelectedIndex
	{
		get {return m_selected;}
    // Setting routes through DisplayObject, so an out-of-range value is ignored and the getter
    // keeps the old index.
    set {DisplayObject (value);}
  }
	
	private void
	Start()
	{
			ContainerStart();
	}

		protected virtual void
		ContainerStart()
		{
				m_previousPointer = Vector3.zero;
				m_pointerDown = Vector3.zero;
				m_selected = 0;
				m_dragging = false;
				m_initialPosition = transform.position;

				if (m_next != null)
				{
						m_next.Click += this.NextClick;
				}

				if(m_default != null)
				{
						DisplayObject(m_default);
				}
		}
	
	private void
	Update()
	{
		foreach(Touch t in Input.touches)
		{
			if (t.phase == TouchPhase.Began)
			{
				OnPointerDown(new Vector3(t.position.x, t.position.y, 0.0f));
			}

			if (t.phase == TouchPhase.Ended)
			{
				OnPointerUp(new Vector3(t.position.x, t.position.y, 0.0f));
			}

			if (t.phase == TouchPhase.Moved)
			{
				OnPointerMove(new Vector3(t.position.x, t.position.y, 0.0f));
			}
		}
	}
	
	private void
	OnPointerDown(Vector3 position)
	{
			position.x /= Screen.width;
			position.y /= Screen.height;
			
			if (m_touchArea.Contains(position))
			{
					m_pointerDown = position;
					m_previousPointer = m_pointerDown;
					m_dragging = true;
			}
	}
	
	private void
	OnPointerUp(Vector3 position)
	{
			if (m_dragging)
			{
				// Positive when the finger moved left. For example, with m_minimunDrag 0.2, a
				// touch down at x 0.7 and a last move at 0.4 give 0.3, so the next item shows;
				// from the last index it wraps to 0.
				float drag = m_pointerDown.x - m_previousPointer.x;
				
				if (drag >= m_minimunDrag)
				{
						if (m_selected+1 >= m_objects.Length)
						{
							DisplayObject(0);
						}
						else
						{
							DisplayObject(m_selected+1);
						}
				}
				else if (drag <= -m_minimunDrag)
				{
						if (m_selected-1 < 0)
						{
							DisplayObject(m_objects.Length-1);
						}
						else
						{
							DisplayObject(m_selected-1);
						}
				}
				else
				{
			 		DisplayObject(m_selected);
				}
				
				m_dragging = false;
			}
	}
	
	private void
	OnPointerMove(Vector3 position)
	{
			if (m_dragging)
			{
								position.x /= Screen.width;
								position.y /= Screen.height;
					Vector3 v = transform.position;
					// Only x changes, and the normalized delta is added directly to the world x
					// position.
					v.x += position.x - m_previousPointer.x;
					transform.position = v;
					
					m_previousPointer = position;
			}
	}
	
	private void
	DisplayObject(Transform t)
	{
			if (t == null)
			{
					return;
			}
			
			for (int i = 0; i < m_objects.Length; ++i)
			{
					if (m_objects[i] == t)
					{
							DisplayObject(i);
					}
			}
	}
	
	protected virtual void
	DisplayObject(int index)
	{
			if (index >= 0 && index < m_objects.Length)
			{
				// Offsetting by the child's local position puts that child where the container
				// stood at start.
				Vector3 newPosition = m_initialPosition - m_objects[index].localPosition;
				iTween.MoveTo(gameObject, iTween.Hash("position", newPosition,
				                                      "time", 0.25f,
				                                      "easetype", iTween.EaseType.easeOutExpo));

				m_selected = index;
			}
	}

  private void
    NextClick(Button button, Vector3 pointer)
  {
    if (m_selected + 1 >= m_objects.Length)
    {
      DisplayObject(0);
    }
    else
    {
      DisplayObject(m_selected + 1);
    }
  }
}
