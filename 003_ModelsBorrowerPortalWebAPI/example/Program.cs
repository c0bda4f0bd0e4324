/*
 * Round-trips one batch Response through XmlSerializer. It reads the file named by the first
 * argument, prints the two type codes, the result message and each information, warning and error
 * line, then writes the same object back to standard output as XML. A file the serializer cannot
 * read as a Response gives exit code 1 with the reason on standard error; success gives 0.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Models.BorrowerPortal.WebAPI;

namespace Models.BorrowerPortal.WebAPI.Example
{
    /// <summary>
    /// Reads a batch Response XML file, prints its values, then writes the Response back as XML.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var serializer = new XmlSerializer(typeof(Response));
            Response response;
            try
            {
                using (var file = File.OpenRead(args[0]))
                {
                    response = (Response)serializer.Deserialize(file);
                }
            }
            catch (InvalidOperationException e)
            {
                // XmlSerializer wraps a parse failure in InvalidOperationException, so the inner
                // exception's message, when there is one, names the actual problem.
                Console.Error.WriteLine(args[0] + " holds no Response: " + (e.InnerException ?? e).Message);
                return 1;
            }

            // When the Specified flag is false the enum holds its default value rather than one
            // read from the file, so an empty string is printed instead.
            Console.WriteLine("MajorType: " + (response.MajorTypeSpecified ? response.MajorType.ToString() : ""));
            Console.WriteLine("MinorType: " + (response.MinorTypeSpecified ? response.MinorType.ToString() : ""));
            Console.WriteLine("ResultMessage: " + response.ResultMessage);
            // A list missing from the XML is left null, so an empty array stands in and nothing is
            // printed for it.
            Array.ForEach(response.Information ?? new string[0], line => Console.WriteLine("Information: " + line));
            Array.ForEach(response.Warnings ?? new string[0], line => Console.WriteLine("Warning: " + line));
            Array.ForEach(response.Errors ?? new string[0], line => Console.WriteLine("Error: " + line));

            serializer.Serialize(Console.Out, response);
            Console.WriteLine();
            return 0;
        }
    }
}
