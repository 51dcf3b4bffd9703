using System.Drawing;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Manages the saved step forms (chains of saved web forms): make, rename and delete a chain,
	/// add and remove its steps, and run or stop it in the browser pad.
	/// </summary>
	public class StepFormManager : Form
	{
		ListBox chains = new ListBox();
		TextBox name = new TextBox();
		ListBox steps = new ListBox();
		ComboBox forms = new ComboBox();
		Label status = new Label();
		StepForm running;

		public StepFormManager()
		{
			this.Text = "多步表单管理";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(560, 340);
			chains.SetBounds(10, 10, 180, 285);
			chains.DisplayMember = "Name";
			chains.SelectedIndexChanged += delegate { ShowChain(); };
			name.SetBounds(200, 10, 350, 20);
			steps.SetBounds(200, 40, 350, 190);
			forms.SetBounds(200, 240, 260, 20);
			forms.DropDownStyle = ComboBoxStyle.DropDownList;
			forms.DisplayMember = "Name";
			status.SetBounds(200, 305, 350, 20);
			Controls.AddRange(new Control[] { chains, name, steps, forms, status });
			AddButton("新建", 10, 305, delegate { NewChain(); });
			AddButton("删除", 95, 305, delegate { DeleteChain(); });
			AddButton("添加", 470, 238, delegate { AddStep(); });
			AddButton("移除步骤", 200, 270, delegate { RemoveStep(); });
			AddButton("保存", 285, 270, delegate { SaveChain(); });
			AddButton("运行", 390, 270, delegate { RunChain(); });
			AddButton("停止", 475, 270, delegate { if (running != null) running.Stop(); });

			foreach (WebForm f in CacheManager<WebForm>.Instance.GetAll()) {
				forms.Items.Add(f);
			}
			FillChains();
		}

		void AddButton(string text, int x, int y, System.EventHandler click)
		{
			Button b = new Button();
			b.Text = text;
			b.SetBounds(x, y, 80, 25);
			b.Click += click;
			Controls.Add(b);
		}

		StepForm Selected {
			get { return chains.SelectedItem as StepForm; }
		}

		void FillChains()
		{
			chains.Items.Clear();
			foreach (StepForm s in CacheManager<StepForm>.Instance.GetAll()) {
				chains.Items.Add(s);
			}
		}

		void ShowChain()
		{
			steps.Items.Clear();
			name.Text = Selected == null ? "" : Selected.Name;
			if (Selected != null) {
				foreach (string id in Selected.Steps) {
					WebForm f = CacheManager<WebForm>.Instance.GetItem(id);
					steps.Items.Add(f == null ? id : f.Name);
				}
			}
		}

		void NewChain()
		{
			StepForm s = new StepForm();
			s.Name = "新多步表单";
			CacheManager<StepForm>.Instance.Save(s);
			FillChains();
			chains.SelectedItem = s;
		}

		void DeleteChain()
		{
			if (Selected != null) {
				CacheManager<StepForm>.Instance.Remove(Selected);
				FillChains();
				ShowChain();
			}
		}

		void AddStep()
		{
			WebForm f = forms.SelectedItem as WebForm;
			if (Selected != null && f != null) {
				Selected.Steps.Add(f.ID);
				ShowChain();
			}
		}

		void RemoveStep()
		{
			if (Selected != null && steps.SelectedIndex >= 0) {
				Selected.Steps.RemoveAt(steps.SelectedIndex);
				ShowChain();
			}
		}

		void SaveChain()
		{
			if (Selected != null) {
				StepForm s = Selected;
				s.Name = name.Text;
				CacheManager<StepForm>.Instance.Save(s);
				FillChains();
				chains.SelectedItem = s;
			}
		}

		void RunChain()
		{
			if (Selected == null || running != null) {
				return;
			}
			running = Selected;
			status.Text = "运行中……";
			WebBrowser browser = WebBrowserPad.Instance.WebBrowserControl.CreateBrowser(running.ID, running.Name);
			bool ok = running.Run(new WebFormData(), browser, WebRunnerOption.Instance.LoginTimeout);
			status.Text = ok ? "运行成功" : "运行失败";
			running = null;
		}
	}
}
