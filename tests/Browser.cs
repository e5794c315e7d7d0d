using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataGrid_Demo.Tests
{
    // Drives the running site on 127.0.0.1:8080 as a browser does: GET a page, then post its form
    // back with its fields, and __EVENTTARGET for a link button or the pressed button's name.
    public class Browser
    {
        static readonly Uri Root = new Uri("http://127.0.0.1:8080/");
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            Timeout = TimeSpan.FromMinutes(2)
        };

        public string Html { get; private set; }
        public Uri Url { get; private set; }

        public Browser Get(string path)
        {
            return Load(client.GetAsync(new Uri(Root, path)).Result);
        }

        // A link button, found by its text (within the grid row that shows rowText, when given).
        public Browser Click(string linkText, string rowText = null, params string[] fields)
        {
            string scope = rowText == null ? Html : Regex.Match(Html, "<tr>(?:(?!</tr>).)*<td>" + Regex.Escape(rowText) + "</td>.*?</tr>", RegexOptions.Singleline).Value;
            Match link = Regex.Match(scope, @"__doPostBack\(&#39;([^&]+)&#39;,&#39;&#39;\)""[^>]*>" + Regex.Escape(linkText) + "</a>");
            Assert.True(link.Success, "no link " + linkText);
            return Post(fields.Concat(new[] { "__EVENTTARGET", link.Groups[1].Value }).ToArray());
        }

        // A submit button, by the end of its name, with fields given as pairs of (end of) name and value.
        public Browser Press(string button, params string[] fields)
        {
            Match input = Regex.Match(Html, "<input type=\"submit\" name=\"([^\"]*\\$" + button + ")\" value=\"([^\"]*)\"");
            Assert.True(input.Success, "no button " + button);
            return Post(fields.Concat(new[] { input.Groups[1].Value, WebUtility.HtmlDecode(input.Groups[2].Value) }).ToArray());
        }

        Browser Post(string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string[] input in Inputs("hidden", "text", "password"))
                form[input[0]] = input[1];
            for (int i = 0; i < fields.Length; i += 2)
                form[form.Keys.FirstOrDefault(name => name.EndsWith("$" + fields[i])) ?? fields[i]] = fields[i + 1];
            string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return Load(client.PostAsync(new Uri(Url, action), new FormUrlEncodedContent(form)).Result);
        }

        Browser Load(HttpResponseMessage response)
        {
            Html = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, response.StatusCode + ": " + Html);
            Url = response.RequestMessage.RequestUri;
            return this;
        }

        public string Span(string id)
        {
            return Regex.Match(Html, "<span id=\"" + id + "\"[^>]*>(.*?)</span>").Groups[1].Value;
        }

        public bool Disabled(string linkText)
        {
            return Regex.IsMatch(Html, "<a id=\"[^\"]*\" class=\"aspNetDisabled\">" + Regex.Escape(linkText) + "</a>");
        }

        // The names of the text boxes, in page order: a grid row in edit mode has Name, then Price.
        public string[] TextBoxes()
        {
            return Inputs("text").Select(input => input[0]).ToArray();
        }

        // Name and value of each input of those types, whatever the order of its attributes.
        IEnumerable<string[]> Inputs(params string[] types)
        {
            foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
            {
                Func<string, string> attribute = name => WebUtility.HtmlDecode(Regex.Match(input.Value, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
                if (types.Contains(attribute("type")))
                    yield return new[] { attribute("name"), attribute("value") };
            }
        }

        // The grid's rows below its header, each as the text of its cells.
        public List<string[]> Rows()
        {
            string table = Regex.Match(Html, "<table[^>]*id=\"dgProductN\".*?</table>", RegexOptions.Singleline).Value;
            return Regex.Matches(table, "<tr>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>().Skip(1)
                .Select(row => Regex.Matches(row.Groups[1].Value, "<td>(.*?)</td>").Cast<Match>().Select(cell => cell.Groups[1].Value).ToArray())
                .ToList();
        }
    }
}
