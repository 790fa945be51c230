/*
 * Drives the main form as a user would: showing it fills the list with the four master host names
 * and "-" placeholders, and clicking its only button checks every row and fills the progress bar.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TeeworldsMasterServerPinger
{
    public class TeeworldsMasterServerPingerTests
    {
        [Fact]
        public void load_lists_the_four_masters_and_check_now_fills_each_row_and_the_bar()
        {
            using (TeeworldsMasterServerPinger form = new TeeworldsMasterServerPinger())
            {
                form.Show();
                // Single() fails the test unless the form holds exactly one ListView and one
                // ProgressBar.
                ListView listView = form.Controls.OfType<ListView>().Single();
                ProgressBar progressBar = form.Controls.OfType<ProgressBar>().Single();

                Assert.Equal(new[] { "master1.teeworlds.com", "master2.teeworlds.com", "master3.teeworlds.com", "master4.teeworlds.com" },
                    listView.Items.Cast<ListViewItem>().Select(item => item.Text));
                Assert.All(listView.Items.Cast<ListViewItem>(), item => Assert.Equal(new[] { "-", "-" },
                    new[] { item.SubItems[1].Text, item.SubItems[2].Text }));

                form.Controls.OfType<Button>().Single().PerformClick();

                // PerformClick returns only after the handler has run, so the bar must already
                // read 100 at this point.
                Assert.Equal(100, progressBar.Value);
                Assert.All(listView.Items.Cast<ListViewItem>(), item => Assert.NotEqual("-", item.SubItems[1].Text));
            }
        }
    }
}
