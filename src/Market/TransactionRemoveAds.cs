namespace Market
{
	/// <summary>
	/// The remove-ads purchase: once paid, the ad SDK is told to show no more ads.
	/// </summary>
	public class TransactionRemoveAds : TransactionIAP
	{
		public TransactionRemoveAds(Ticket ticket, bool save) : base(ticket, save)
		{
		}

		protected override void Grant()
		{
			base.Grant();
			BxLib.BxAds.BxAds.GetInstance().RemoveAds();
		}
	}
}
