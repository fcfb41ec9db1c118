/*
 * Refreshing the balance asks the park service for this user's complete park; the answer arrives
 * through that service's call events, not from this method.
 */
using GalsaNia.Quatatia.WebServices;

namespace GalsaNia.Quatatia.Payment
{
	public interface IPaymentManager
	{
		void RefreshBalance();
	}

	public class PaymentManager : IPaymentManager
	{
		private readonly ParkService parkService;
		private readonly int userId;

		public PaymentManager(ParkService parkService, int userId)
		{
			this.parkService = parkService;
			this.userId = userId;
		}

		public void RefreshBalance()
		{
			parkService.GetCompleteParkOfUser(userId);
		}
	}
}
