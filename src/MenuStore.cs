/*
 * Store screen that buys the selected team, the selected powerup, the unlock-all pack and
 * remove-ads through the shared Store. Each buy button builds a transaction, subscribes this
 * menu's success and failure handlers, and passes it to Store.Buy. Results arrive later through
 * those callbacks, which spawn a PromptBuy naming the product or a failure prompt. The toggle
 * buttons never change on click. Instead, Update re-reads ownership from the Store every frame and
 * sets them, so they follow both selection changes and completed purchases.
 */
using UnityEngine;

using Market;
using BxLib.BxAds;

public class MenuStore : MonoBehaviour
{
  public Button m_back;
  public Button m_unlockAllEnabled;
  public Button m_removeAdsEnabled;
  public ToggleButton m_unlockAll;
  public ToggleButton m_removeAds;
  public ToggleButton m_teamBuy;
  public ToggleButton m_powerupBuy;
  public Button m_teamBuyEnabled;
  public Button m_powerupBuyEnabled;
  public TeamScroll m_teams;
  public PowerupScroll m_powerups;
  public PromptBuy m_promptBuy;

  public PromptBuy m_promptBuyFail;
  public PromptTeam m_promptTeam;

	private void
	Start()
	{
				m_back.Click += this.BackClick;
				m_teamBuyEnabled.Click += this.TeamBuyClick;
				m_powerupBuyEnabled.Click += this.PowerupBuyClick;
				m_unlockAllEnabled.Click += this.UnlockAllClick;
				m_removeAdsEnabled.Click += this.RemoveAdsClick;
				// Clicks on these toggles must not flip them; their state only mirrors what the
				// Store reports in Update.
				m_unlockAll.ClickToggleEnabled = false;
				m_removeAds.ClickToggleEnabled = false;
	}
		
  private void Update()
  {
    if (Input.GetKeyUp(KeyCode.Escape))
    {
      MenuHandler.GetInstance().LoadPrevScene();
    }

    // Polled every frame, so the buy toggles track scroll selection changes and completed
    // purchases alike.
    PowerupTicket pt = Store.GetInstance().FindPowerup(m_powerups.SelectedPowerup);

    if (pt.IsBought())
    {
      m_powerupBuy.Toggle(ToggleButton.On);
    }
    else
    {
      m_powerupBuy.Toggle(ToggleButton.Off);
    }

    TeamTicket tt = Store.GetInstance().FindTeam(m_teams.SelectedTeam);

    if (tt.IsBought())
    {
      m_teamBuy.Toggle(ToggleButton.On);
    }
    else
    {
      m_teamBuy.Toggle(ToggleButton.Off);
    }

    if (Store.GetInstance().UnlockAll.IsBought())
    {
      m_unlockAll.Toggle(ToggleButton.On);
    }
    else
    {
      m_unlockAll.Toggle(ToggleButton.Off);
    }

    if (Store.GetInstance().RemoveAds.IsBought())
    {
      m_removeAds.Toggle(ToggleButton.On);
    }
    else
    {
      m_removeAds.Toggle(ToggleButton.Off);
    }
  }

  private void PowerupBuyClick(Button button, Vector3 pointer)
  {
    PowerupTicket ticket = Store.GetInstance().FindPowerup(m_powerups.SelectedPowerup);

    // The selected ticket is read at click time, so scrolling afterwards does not change which
    // product this transaction buys.
    TransactionIAP t = new TransactionIAP(ticket, true);
    t.Success += this.PowerupBuySuccess;
    t.Fail += this.BuyFail;

    Store.GetInstance().Buy(t);

  }

  private void PowerupBuySuccess(ITransaction transaction)
  {
    // Powerups are equipped right after purchase, while team purchases only show the prompt.
    Store.GetInstance().Equip(transaction.Ticket);
    // The prompt is a fresh copy of the assigned prefab, and its product label is filled only if
    // the copy carries a PromptBuy component.
    PromptBuy pb = (Instantiate(m_promptBuy.gameObject) as GameObject).GetComponent<PromptBuy>();
    if (pb != null)
    {
      pb.Product.text = transaction.Ticket.Name;
    }
  }

  private void TeamBuyClick(Button button, Vector3 pointer)
  {
    TeamTicket ticket = Store.GetInstance().FindTeam(m_teams.SelectedTeam);

    TransactionIAP t = new TransactionIAP(ticket, true);
    t.Success += this.TeamBuySuccess;
    t.Fail += this.BuyFail;

    Store.GetInstance().Buy(t);
  }

  private void BuyFail(ITransaction transaction)
  {
	// One shared failure handler serves every purchase type and shows a copy of the failure
	// prompt.
	Instantiate(m_promptBuyFail.gameObject);
  }

  private void TeamBuySuccess(ITransaction transaction)
  {
    PromptBuy pb = (Instantiate(m_promptBuy.gameObject) as GameObject).GetComponent<PromptBuy>();
    if (pb != null)
    {
      pb.Product.text = transaction.Ticket.Name;
    }
  }

  private void RemoveAdsClick(Button button, Vector3 pointer)
  {
    TransactionRemoveAds t = new TransactionRemoveAds(Store.GetInstance().RemoveAds, true);
    t.Success += this.RemoveAdsSuccess;
    t.Fail += this.BuyFail;

    Store.GetInstance().Buy(t);
  }

  private void RemoveAdsSuccess(ITransaction transaction)
  {
    PromptBuy pb = (Instantiate(m_promptBuy.gameObject) as GameObject).GetComponent<PromptBuy>();
    if (pb != null)
    {
      pb.Product.text = transaction.Ticket.Name;
    }
  }

  private void UnlockAllClick(Button button, Vector3 pointer)
  {
	  // Does nothing once the pack is owned. Otherwise it wraps every item of the pack in its own
	  // gift transaction and buys them together as one pack transaction.
	  if (!Store.GetInstance().UnlockAll.IsBought()) {
				  System.Collections.Generic.List<ITransaction> l = new System.Collections.Generic.List<ITransaction>();

				  foreach(Ticket t in Store.GetInstance().UnlockAll.Items)
				  {
							  l.Add(new TransactionGift(1.0f, t, true));
				  }

				  TransactionIAPPack tp = new TransactionIAPPack(Store.GetInstance().UnlockAll, l, true);
				  tp.Success += this.UnlockAllSuccess;
				  tp.Fail += this.BuyFail;
				  Store.GetInstance().Buy(tp);
	  }
  }

  private void UnlockAllSuccess(ITransaction transaction)
  {
    PromptBuy pb = (Instantiate(m_promptBuy.gameObject) as GameObject).GetComponent<PromptBuy>();
    if (pb != null)
    {
      pb.Product.text = transaction.Ticket.Name;
    }
  }

  private void BackClick(Button button, Vector3 pointer)
  {
    Back();
  }

  private void Back()
  {
    MenuHandler.GetInstance().LoadPrevScene();
  }
}
