using Xunit;

namespace UID02812A.Tests
{
    public class BrowseTests : Page
    {
        [Fact]
        public void OpenShowsFirstHeaderWithCaptionsGridAndToolbar()
        {
            Header("A2"); Header("A1");
            string html = Open();
            Assert.Equal("A1", Field(html, "MI_NO"));
            Assert.Contains("<th>Transaction Code *</th>", html);
            Assert.Equal(new[] { "A1", "A2" }, Grid(html));
            Assert.Contains(">Edit<", html);
        }
    }
}
