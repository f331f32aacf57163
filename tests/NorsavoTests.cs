/*
 * Checks that refused calls throw HttpException with the HTTP status: a wrong password gives 401
 * with the service's message, and an unknown document id gives 404.
 */
using System.Web;
using Xunit;

namespace JalbeLio.Tests
{
    /// <summary>
    /// Calls that the service refuses, through the stub that stubs/start began.
    /// </summary>
    public class NorsavoTests
    {
        [Fact]
        public void RefusedCallsThrowWithTheStatusAndTheServiceMessage()
        {
            Norsavo wrongPassword = new Norsavo("demo.user@esign.example", "WRONG_PASSWORD") { baseUrl = "http://localhost/api/" };
            HttpException refused = Assert.Throws<HttpException>(() => wrongPassword.GetAccount());
            Assert.Equal(401, refused.GetHttpCode());
            // The service's text reaches Message because Execute, when RestSharp gives no
            // ErrorMessage, builds the message from the status and the response body.
            Assert.Contains("Wrong email or password.", refused.Message);

            Norsavo api = new Norsavo("demo.user@esign.example", "YOUR_PASSWORD") { baseUrl = "http://localhost/api/" };
            HttpException notFound = Assert.Throws<HttpException>(() => api.GetOneDocument(int.MaxValue));
            Assert.Equal(404, notFound.GetHttpCode());
        }
    }
}
