/*
 * Checks the XML shape of Response through XmlSerializer. A response with both type flags set and
 * two errors is written, then its element names and enum text are inspected. It is read back to
 * the same values, and clearing MinorTypeSpecified drops the MinorType element.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Models.BorrowerPortal.WebAPI;
using Xunit;

namespace QuanoVik.Tests
{
    public class BatchResponseTests
    {
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(Response));

        static string Write(Response response)
        {
            var writer = new StringWriter();
            serializer.Serialize(writer, response);
            return writer.ToString();
        }

        [Fact]
        public void ResponseXmlFollowsItsAttributesAndSpecifiedFlags()
        {
            var response = new Response
            {
                MajorType = MajorTypeEnum.Success, MajorTypeSpecified = true,
                MinorType = MinorTypeEnum.ImportError, MinorTypeSpecified = true,
                Errors = new[] { "first", "second" }, ErrorsSpecified = true
            };

            var xml = Write(response);
            var root = XElement.Parse(xml);
            Assert.Equal("Response", root.Name.ToString());
            // The member ImportError must be written as the text with a space, so the serialized
            // enum name differs from the C# member name.
            Assert.Equal("Import Error", (string)root.Element("MinorType"));
            Assert.Equal(new[] { "first", "second" }, root.Element("Errors").Elements("Error").Select(e => e.Value));

            var read = (Response)serializer.Deserialize(new StringReader(xml));
            Assert.Equal(MajorTypeEnum.Success, read.MajorType);
            Assert.Equal(MinorTypeEnum.ImportError, read.MinorType);
            Assert.Equal(response.Errors, read.Errors);

            // The same object is written again with only the flag changed, so the element's
            // absence can come from the flag alone.
            response.MinorTypeSpecified = false;
            Assert.Null(XElement.Parse(Write(response)).Element("MinorType"));
        }
    }
}
