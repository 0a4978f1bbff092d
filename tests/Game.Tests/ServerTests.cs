using System;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;
using Xunit;

namespace RENNOTIA.Tests
{
	public class ServerTests
	{
		static T Send<T> (Func<ISGServerRequest> request, out Exception error) where T : class, ISGServerResponse
		{
			T answer = null;
			Exception failure = null;
			TestClient.Client.ServerService.Send<T>(request(), null, r => answer = r, null, e => failure = e);
			Assert.True(TestClient.WaitFor(() => answer != null || failure != null), string.Join("\n", TestClient.Log.GetRange(Math.Max(0, TestClient.Log.Count - 12), Math.Min(12, TestClient.Log.Count))));
			error = failure;
			return answer;
		}

		[Fact]
		public void AnErrorAnswerReachesTheClientsErrorPath ()
		{
			Exception error;
			var response = Send<QHSPlayerInfoResponse>(() => new QHSPlayerInfoRequest(987654321), out error);

			Assert.Null(response);
			Assert.Equal(2, Assert.IsType<SGServerErrorException>(error).Error.Error);
		}
	}
}
