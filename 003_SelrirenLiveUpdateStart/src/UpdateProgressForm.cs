using System;
using System.Windows.Forms;

using Selriren.Base.LiveUpdate.Client;

namespace Selriren.LiveUpdate.Start
{
	/// <summary>
	/// Shows the progress of Client.Update. The On... handlers run on the update thread, maybe
	/// before the dialog is shown, so they only store the progress; a timer shows it and closes
	/// the dialog with OK once the update has finished.
	/// </summary>
	public class UpdateProgressForm : Form
	{
		private readonly object progressLock = new object();
		private int count;
		private int position;
		private bool finished;

		private readonly ProgressBar progressBar = new ProgressBar();
		private readonly Timer timer = new Timer();

		public UpdateProgressForm(Client client)
		{
			Text = "Обновление";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new System.Drawing.Size(320, 80);

			progressBar.SetBounds(10, 10, 300, 23);
			Button cancelButton = new Button();
			cancelButton.Text = "Отмена";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(235, 45, 75, 23);
			CancelButton = cancelButton;
			Controls.Add(progressBar);
			Controls.Add(cancelButton);

			timer.Interval = 100;
			timer.Tick += new EventHandler(OnTimerTick);
			timer.Start();
		}

		public void OnProgressEstimation(int count)
		{
			lock (progressLock) this.count = count;
		}

		public void OnProgressNotification(int position)
		{
			lock (progressLock) this.position = position;
		}

		public void OnProgressFinish()
		{
			lock (progressLock) finished = true;
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			lock (progressLock)
			{
				progressBar.Maximum = count;
				progressBar.Value = Math.Min(position, count);
				if (finished)
				{
					timer.Stop();
					DialogResult = DialogResult.OK;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
