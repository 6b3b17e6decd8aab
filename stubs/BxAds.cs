// Stand-in for the BxLib ad SDK and its cross-promotion: it shows no ad, says what was asked
// through Debug.Log and calls the listeners back at once, as if each ad had been closed.
using System.Collections.Generic;
using UnityEngine;

namespace BxLib.BxAds
{
	public interface IBXListener
	{
		void onAdLoadClosed();
		void onAdWinClosed();
		void onAdLoseClosed();
		void onAdExitClosed();
		void onAdRewardedClosed();
	}

	public class BxAds
	{
		private static BxAds s_instance;
		private List<IBXListener> m_listeners = new List<IBXListener>();
		private bool m_adsRemoved;

		public static BxAds GetInstance()
		{
			if (s_instance == null)
			{
				s_instance = new BxAds();
			}
			return s_instance;
		}

		public void AddListener(IBXListener listener)
		{
			m_listeners.Add(listener);
		}

		public void RemoveListener(IBXListener listener)
		{
			m_listeners.Remove(listener);
		}

		public void OnLose()
		{
			Ad("lose");
			foreach (IBXListener l in m_listeners.ToArray())
			{
				l.onAdLoseClosed();
			}
		}

		public void OnExit()
		{
			Ad("exit");
			foreach (IBXListener l in m_listeners.ToArray())
			{
				l.onAdExitClosed();
			}
		}

		public void ExitGame()
		{
			Debug.Log("ads: ExitGame");
		}

		public void EnterGame()
		{
			Debug.Log("ads: EnterGame");
		}

		public void OnShare(string title, string text)
		{
			Debug.Log("ads: OnShare " + title + ": " + text);
		}

		public void OnMoreGames()
		{
			Debug.Log("ads: OnMoreGames");
		}

		/// <summary>
		/// Called once remove-ads is bought: no ad would be shown from then on.
		/// </summary>
		public void RemoveAds()
		{
			m_adsRemoved = true;
			Debug.Log("ads: RemoveAds");
		}

		private void Ad(string kind)
		{
			Debug.Log("ads: " + kind + " ad " + (m_adsRemoved ? "not shown, ads removed" : "closed"));
		}
	}
}

namespace BxLib.BxAds.CrossPromotion
{
	public class CrossPromotionManager
	{
		private static CrossPromotionManager s_instance;

		public bool isInBubbleMode;

		public static CrossPromotionManager GetInstance()
		{
			if (s_instance == null)
			{
				s_instance = new CrossPromotionManager();
			}
			return s_instance;
		}

		public void ExitBubbleMode()
		{
			isInBubbleMode = false;
			Debug.Log("ads: ExitBubbleMode");
		}
	}
}
