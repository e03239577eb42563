using System.Reflection;
using System.Windows.Forms;
using WindowsFormsApp2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Parse4rtmt.Tests
{
    public class FormTests
    {
        static T Field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        [Fact]
        public void MainWindowOpensWithTitleIconAndStartAndSelectDisabled()
        {
            using (var form = new Form1())
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal("Parse4rtmt v2", form.Text);
                Assert.NotNull(form.Icon);
                Assert.False(Field<Button>(form, "StartProcess1").Enabled);
                Assert.False(Field<Button>(form, "selectnum").Enabled);
            }
        }
    }
}
