/*
 * Callback that receives one result of type R, where R implements Result.
 */
namespace Com.Google.Android.Gms.Common.Api {
	public interface ResultCallback<R> where R : Result {

		void onResult(R result);
	}
}
