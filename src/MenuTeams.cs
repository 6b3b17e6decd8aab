/*
 * Team-selection screen where the player picks a team and an opponent, chooses which bought
 * powerups are equipped, and starts a match or opens the store. Powerup toggles read and change
 * equip state in the shared Market.Store. PlayClick writes both chosen team tickets there before
 * loading the loading scene. While a rate prompt instance exists, every click handler returns
 * early, Escape is ignored and both team displays are disabled, so the prompt must be closed
 * first.
 */
using UnityEngine;
using BxLib.BxAds;

public class MenuTeams : MonoBehaviour
{
  public Button m_back;
  public Button m_play;
  public Button m_store;
  public ToggleButton m_curve;
  public ToggleButton m_power;
  public ToggleButton m_points;
  public TeamDisplay m_team;
  public TeamDisplay m_oponent;
  public PromptTeamsInvalid m_teamsInvalid;

  [SerializeField]
  private GameObject m_rateUIPRFB;

  /// <summary>
  /// Live rate prompt; Unity's null comparison turns true once it is destroyed, which releases the
  /// input lock.
  /// </summary>
  private GameObject m_rateUInstance;

		private void
		Start()
		{
				m_back.Click += this.BackClick;
				m_play.Click += this.PlayClick;
				m_store.Click += this.StoreClick;
				m_power.Click += this.PowerClick;
				m_points.Click += this.PointsClick;
				m_curve.Click += this.CurveClick;
				// These toggles are set only by the code below, never by the click itself.
				m_power.ClickToggleEnabled = false;
				m_points.ClickToggleEnabled = false;
				m_curve.ClickToggleEnabled = false;
				
				/* Toggle enabled for powerup. */
				Market.PowerupTicket power = Market.Store.GetInstance().FindPowerup(PowerupIds.Power);
				// Display rule shared with the click handlers: Off means equipped, On means bought
				// but not equipped, and state 2 with the component disabled means not bought.
				if (power != null)
				{
						if (power.IsBought())
						{
								if(Market.Store.GetInstance().IsEquipped(power))
								{
										m_power.Toggle(ToggleButton.Off);
								}
								else
								{
							m_power.Toggle(ToggleButton.On);
								}
						}
						else
						{
								m_power.Toggle(2);
				m_power.enabled = false;
						}
				}

				Market.PowerupTicket curve = Market.Store.GetInstance().FindPowerup(PowerupIds.Curve);
				if (curve != null)
				{
						if (curve.IsBought())
						{
								if(Market.Store.GetInstance().IsEquipped(curve))
								{
										m_curve.Toggle(ToggleButton.Off);
								}
								else
								{
							m_curve.Toggle(ToggleButton.On);
								}
						}
						else
						{
				m_curve.Toggle(2);
				m_curve.enabled = false;
		}
				}

				Market.PowerupTicket points = Market.Store.GetInstance().FindPowerup(PowerupIds.Points);
				if (points != null)
				{
						if (points.IsBought())
						{
								if(Market.Store.GetInstance().IsEquipped(points))
								{
										m_points.Toggle(ToggleButton.Off);
								}
								else
								{
							m_points.Toggle(ToggleButton.On);
								}
						}
						else
						{
				m_points.Toggle(2);
				m_points.enabled = false;
						}
				}

				/* Rate message */
				if (Configuration.GetInstance().ShouldShowRate ())
				{
						// Created at most once, here; while it exists it gates all input on this
						// screen.
						m_rateUInstance = Instantiate(m_rateUIPRFB) as GameObject;
				}
		}
		
		private void
		Update()
		{
				// Team displays stop responding while the rate prompt is open.
				m_team.enabled = m_rateUInstance == null;
				m_oponent.enabled = m_rateUInstance == null;

				if (m_rateUInstance == null && Input.GetKeyUp(KeyCode.Escape))
				{
						Application.LoadLevel ("Menu Modes");
				}
		}

  private void StoreClick(Button button, Vector3 pointer)
  {
	if (m_rateUInstance != null)
	{
			return;
	}
		
    SceneStore();
  }

		private void
		PowerClick(ToggleButton toggle, Button button, Vector3 pointer)
		{
		if (m_rateUInstance != null)
		{
				return;
		}

				// Flips the equip state in the Store and sets the toggle only from the Store's
				// answer. A failed unequip leaves the toggle unchanged, and a failed equip shows
				// On.
				Market.PowerupTicket power = Market.Store.GetInstance().FindPowerup(PowerupIds.Power);
				if (power != null)
				{
						if (Market.Store.GetInstance().IsEquipped(power))
						{
								if(Market.Store.GetInstance().Unequip(power))
								{
										toggle.Toggle(ToggleButton.On);
								}
						}
						else
						{
								if(Market.Store.GetInstance().Equip(power))
								{
										toggle.Toggle(ToggleButton.Off);
								}
								else
								{
										toggle.Toggle(ToggleButton.On);
								}
						}
				}
		}
		
		private void
		PointsClick(ToggleButton toggle, Button button, Vector3 pointer)
		{
		if (m_rateUInstance != null)
		{
				return;
		}

				// Same equip toggle logic as PowerClick, for the Points powerup.
				Market.PowerupTicket points = Market.Store.GetInstance().FindPowerup(PowerupIds.Points);
				if (points != null)
				{
						if (Market.Store.GetInstance().IsEquipped(points))
						{
								if(Market.Store.GetInstance().Unequip(points))
								{
										toggle.Toggle(ToggleButton.On);
								}
						}
						else
						{
								if(Market.Store.GetInstance().Equip(points))
								{
										toggle.Toggle(ToggleButton.Off);
								}
								else
								{
										toggle.Toggle(ToggleButton.On);
								}
						}
				}
		}
		
		private void
		CurveClick(ToggleButton toggle, Button button, Vector3 pointer)
		{
		if (m_rateUInstance != null)
		{
				return;
		}

				// Same logic again for the Curve powerup.
				Market.PowerupTicket curve = Market.Store.GetInstance().FindPowerup(PowerupIds.Curve);
				if (curve != null)
				{
						if (Market.Store.GetInstance().IsEquipped(curve))
						{
								if(Market.Store.GetInstance().Unequip(curve))
								{
										toggle.Toggle(ToggleButton.On);
								}
						}
						else
						{
								if(Market.Store.GetInstance().Equip(curve))
								{
										toggle.Toggle(ToggleButton.Off);
								}
								else
								{
										toggle.Toggle(ToggleButton.On);
								}
						}
				}
		}

  private void BackClick(Button button, Vector3 pointer)
  {
		if (m_rateUInstance != null)
		{
				return;
		}

    SceneModes();
  }

  private void SceneModes()
  {
    Application.LoadLevel("Menu Modes");
  }

		private void
		SceneStore()
		{
				MenuHandler.GetInstance().LoadScene("Menu Store");
		}

  private void PlayClick(Button button, Vector3 pointer)
  {
		if (m_rateUInstance != null)
		{
				return;
		}

				if (ValidTeams())
    {
	
      // The tickets are looked up again here, after ValidTeams has confirmed that both exist and
      // are bought.
      Market.Store.GetInstance().Team = Market.Store.GetInstance().FindTeam(m_team.TeamSelected);
			Market.Store.GetInstance().Oponent = Market.Store.GetInstance().FindTeam(m_oponent.TeamSelected);

      // Checked because the music object may not exist in this scene.
      if (MusicBackground.GetInstance() != null)
      {
				Destroy(MusicBackground.GetInstance().gameObject);
      }
      
	  Application.LoadLevel("Menu Loading");
    }
    else
    {
	    // Only one invalid-teams prompt at a time, so repeated taps while one is shown add
	    // nothing.
	    if (FindObjectOfType<PromptTeamsInvalid>() == null)
				Instantiate(m_teamsInvalid);
    }
  }

  /// <summary>
  /// True only when both displays are assigned and both selected teams have tickets that are
  /// bought; a missing display or ticket yields false.
  /// </summary>
  private bool ValidTeams()
  {
    bool isValid = false;

    if (m_team != null && m_oponent != null)
      {
				Market.TeamTicket teamTicket = Market.Store.GetInstance().FindTeam(m_team.TeamSelected);
				Market.TeamTicket oponentTicket = Market.Store.GetInstance().FindTeam(m_oponent.TeamSelected);
	
				if (teamTicket != null && oponentTicket != null && teamTicket.IsBought() && oponentTicket.IsBought())
				{
	  		isValid = true;
				}
      }

    return isValid;
  }
}
