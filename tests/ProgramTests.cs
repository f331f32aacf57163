using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace JalbeLio.Tests
{
    /// <summary>
    /// Runs each program's own Main against the stub that stubs/start began, from src/'s output
    /// folder as the README starts it. Console and the working directory belong to the whole
    /// process, so these tests stay in this one class, which xunit never runs in parallel.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Runs Main with ENTER waiting on standard input; returns what it printed, and in
        /// failure the exception that ended it, if any.
        /// </summary>
        private static string Run(string program, out Exception failure)
        {
            DirectoryInfo testOutput = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string srcOutput = Path.Combine(testOutput.Parent.Parent.Parent.Parent.FullName, "src", "bin", testOutput.Parent.Name, testOutput.Name);
            string directory = Directory.GetCurrentDirectory();
            TextWriter stdout = Console.Out;
            TextReader stdin = Console.In;
            StringWriter output = new StringWriter();
            Directory.SetCurrentDirectory(srcOutput);
            Console.SetOut(output);
            Console.SetIn(new StringReader(Environment.NewLine));
            failure = null;
            try
            {
                typeof(Norsavo).Assembly.GetType(program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            catch (TargetInvocationException e)
            {
                failure = e.InnerException;
            }
            finally
            {
                Directory.SetCurrentDirectory(directory);
                Console.SetOut(stdout);
                Console.SetIn(stdin);
            }
            return output.ToString();
        }

        private static int NewDocumentId(string output)
        {
            return int.Parse(Regex.Match(output, @"New document has been added, id:(\d+)").Groups[1].Value);
        }

        [Fact]
        public void ProgramListsTheAccountAndSendsADocumentWithTwoSignersAndFourTags()
        {
            string first = Run("JalbeLio.Program", out Exception failure);
            Assert.Null(failure);
            Assert.Contains("Your account:demo.user@esign.example(Demo User), account id:1, status:1", first);
            Assert.Contains("You have 0 documents.", first);
            Assert.DoesNotContain("the detail of the first doc", first);
            int id = NewDocumentId(first);

            string second = Run("JalbeLio.Program", out failure);
            Assert.Null(failure);
            Assert.Contains("You have 1 documents.", second);
            Assert.Contains("the detail of the first doc:" + id, second);
            Assert.Contains("Invitations:2", second);
            Assert.Contains("recipient:User 01,signer1@youremail.ca", second);
            Assert.Contains("recipient:User 02,signer2@youremail.ca", second);

            Documents sent = new Norsavo("demo.user@esign.example", "YOUR_PASSWORD") { baseUrl = "http://localhost/api/" }.GetOneDocument(id).document;
            Assert.Equal((int)API.SigningStatus.Waiting, sent.signingStatus);
            Assert.Equal(4, sent.tags.Count);
            Assert.Equal(2, sent.files.Count);
        }

        [Fact]
        public void ProgramWithoutSignerTagUploadsTwoFilesForReview()
        {
            string output = Run("JalbeLio.ProgramWithoutSignerTag", out Exception failure);
            // Under Mono the browser step can't open a browser (see the README).
            if (failure != null)
            {
                Assert.IsType<Win32Exception>(failure);
            }
            Assert.Contains("Your account:user01@esign.example(", output);

            Documents sent = new Norsavo("user01@esign.example", "YOUR_PASSWORD") { baseUrl = "https://test.esign.example/api/" }.GetOneDocument(NewDocumentId(output)).document;
            Assert.Equal((int)API.SigningStatus.UserReview, sent.signingStatus);
            Assert.Equal(2, sent.files.Count);
            Assert.Empty(sent.invitations);
        }
    }
}
