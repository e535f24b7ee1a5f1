/*
 * Disposes the form's designer component container when it has been created.
 */
namespace DemuxToyCpp {
  using System.Windows.Forms;

  public partial class Form1 : Form {

    private void DisposeComponents() {
      if (this.components != null) {
        components.Dispose();
      }
    }
  }
}
