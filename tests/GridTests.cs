/*
 * Drives the three product grid pages through Browser and checks paging, sorting, editing,
 * cancelling, deleting and filtering by first letter from the rendered rows, spans and disabled
 * links. Several tests rename or delete products and a fresh Browser later sees the change, so the
 * data persists: the tests expect the starting product list, with rows such as Mango, Apple, Kiwi,
 * Coconut and Blueberry present, and their counts of rows and pages assume it.
 */
using System;
using System.Linq;
using Xunit;

namespace DataGrid_Demo.Tests
{
    public class GridTests
    {
        /// <summary>
        /// The first cell of each grid row holds the product name.
        /// </summary>
        static string[] Names(Browser browser)
        {
            return browser.Rows().Select(row => row[0]).ToArray();
        }

        [Fact]
        public void DataGridPagingPagesFiveAtATime()
        {
            Browser browser = new Browser().Get("/DataGridPaging.aspx");
            string[] first = Names(browser);
            Assert.Equal(5, first.Length);
            Assert.Equal("1", browser.Span("CurrentPage"));
            // Five rows per page over three pages means 11 to 15 products in all.
            Assert.Equal("3", browser.Span("TotalPages"));
            Assert.True(browser.Disabled("Prev"));
            Assert.False(browser.Disabled("Next"));

            browser.Click("Next");
            Assert.Equal("2", browser.Span("CurrentPage"));
            Assert.Equal(5, Names(browser).Length);
            // Page two shares no name with page one.
            Assert.Empty(Names(browser).Intersect(first));
            Assert.False(browser.Disabled("Prev"));

            browser.Click("Next");
            Assert.Equal("3", browser.Span("CurrentPage"));
            Assert.True(browser.Disabled("Next"));
        }

        [Fact]
        public void CustomizePagingSortsAscendingThenDescending()
        {
            Browser browser = new Browser().Get("/CustomizePaging.aspx");
            // Each click on the Price header re-sorts the page; the second cell is the price, read
            // as a whole number.
            int[] once = browser.Click("Price").Rows().Select(row => int.Parse(row[1])).ToArray();
            int[] twice = browser.Click("Price").Rows().Select(row => int.Parse(row[1])).ToArray();
            Assert.Equal(5, once.Length);
            Assert.Equal(once.OrderBy(p => p), once);
            Assert.Equal(once.Reverse(), twice);
        }

        [Fact]
        public void CustomizePagingUpdateIsKept()
        {
            Browser browser = new Browser().Get("/CustomizePaging.aspx").Click("Edit", "Mango");
            // Full input names in page order, Name then Price; passed whole to Click, each matches
            // no "$" suffix in Post and so is used as the form key itself.
            string[] boxes = browser.TextBoxes();
            // No row text here: the edited row shows text boxes, not a plain name cell, so the
            // whole page is searched for the Update link.
            browser.Click("Update", null, boxes[0], "Melon", boxes[1], "26");
            Assert.Contains(new[] { "Melon", "26" }, browser.Rows().Select(row => row.Take(2).ToArray()));
            Assert.Empty(browser.TextBoxes());

            // A new Browser with no cookies reloads the page, so the rename must have been stored
            // by the site, not just kept in this page's state.
            Assert.Contains(new[] { "Melon", "26" }, new Browser().Get("/CustomizePaging.aspx").Rows().Select(row => row.Take(2).ToArray()));
        }

        [Fact]
        public void CustomizePagingRefusesAPriceThatIsNotAWholeNumber()
        {
            Browser browser = new Browser().Get("/CustomizePaging.aspx").Click("Edit", "Apple");
            string[] boxes = browser.TextBoxes();
            browser.Click("Update", null, boxes[0], "Pear", boxes[1], "3.5");
            Assert.Contains("make sure that price shoud be float", browser.Span("lblError"));

            // A fresh load shows the refused edit left Apple unchanged.
            string[] names = Names(new Browser().Get("/CustomizePaging.aspx"));
            Assert.Contains("Apple", names);
            Assert.DoesNotContain("Pear", names);
        }

        [Fact]
        public void CustomizePagingCancelStaysOnThePage()
        {
            // Starting on page two checks that Cancel keeps the page index.
            Browser browser = new Browser().Get("/CustomizePaging.aspx").Click("Next");
            browser.Click("Edit", Names(browser)[0]);
            Assert.Equal(2, browser.TextBoxes().Length);
            browser.Click("Cancel");
            Assert.Empty(browser.TextBoxes());
            Assert.Equal("2", browser.Span("CurrentPage"));
        }

        [Fact]
        public void CustomizePagingDeleteRemovesTheProduct()
        {
            Browser browser = new Browser().Get("/CustomizePaging.aspx").Click("Next").Click("Next");
            int rows = browser.Rows().Count;
            browser.Click("Delete", "Kiwi");
            Assert.DoesNotContain("Kiwi", Names(browser));
            // On the last page no later row moves up, so the count falls by exactly one.
            Assert.Equal(rows - 1, browser.Rows().Count);
        }

        [Fact]
        public void DataGridFiltersByFirstLetter()
        {
            Browser browser = new Browser().Get("/DataGrid.aspx");
            Assert.True(browser.Disabled("All"));
            browser.Click("A");
            Assert.True(browser.Disabled("A"));
            Assert.False(browser.Disabled("All"));
            Assert.Equal(5, Names(browser).Length);
            Assert.All(Names(browser), name => Assert.StartsWith("A", name));
            // Five rows shown and two pages mean 6 to 10 products starting with A.
            Assert.Equal("2", browser.Span("TotalPages"));

            browser.Click("Next");
            Assert.Equal("2", browser.Span("CurrentPage"));
            Assert.NotEmpty(Names(browser));
            Assert.All(Names(browser), name => Assert.StartsWith("A", name));

            browser.Click("All");
            Assert.Equal("3", browser.Span("TotalPages"));
            // Ordinal comparison, so the check doesn't depend on the culture.
            Assert.False(Names(browser).All(name => name.StartsWith("A", StringComparison.Ordinal)));
        }

        [Fact]
        public void DataGridUpdatesAndDeletesOnAFilteredPage()
        {
            Browser browser = new Browser().Get("/DataGrid.aspx").Click("C").Click("Edit", "Coconut");
            string[] boxes = browser.TextBoxes();
            browser.Click("Update", null, boxes[0], "Cocoa", boxes[1], "61");
            Assert.Contains(new[] { "Cocoa", "61" }, browser.Rows().Select(row => row.Take(2).ToArray()));
            Assert.All(Names(browser), name => Assert.StartsWith("C", name));

            browser.Click("B").Click("Delete", "Blueberry");
            // After the delete, the B filter leaves Banana as its only row.
            Assert.Equal(new[] { "Banana" }, Names(browser));
        }
    }
}
