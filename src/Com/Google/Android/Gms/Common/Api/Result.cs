/*
 * Contract for API results that report a Status through getStatus.
 */
namespace Com.Google.Android.Gms.Common.Api {
	public interface Result {

		Status getStatus();
	}
}
