using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
	partial class SparklesConfigDialog
	{
		// True while the controls are filled from a token, so their change events leave the
		// token alone until every control holds the token's value.
		bool initializing;

		/* validateSeed
		 * The seed box must hold a whole number before focus can leave it.
		 */
		private void validateSeed(object sender, CancelEventArgs e)
		{
			int value;
			if (!int.TryParse(seed.Text, out value))
				{e.Cancel = true; return;}
			value_change(sender, e);
		}

		/* value_change
		 * Show the new values, then hand the token to the effect for the preview.
		 */
		private void value_change(object sender, EventArgs e)
		{
			showValues();
			if (initializing) {return;}
			FinishTokenUpdate();
		}

		private void showValues()
		{
			resultIntensity.Text = (intensity.Value / 100.0).ToString("0.00");
			resultThreshold.Text = threshold.Value.ToString();
			resultProbability.Text = probability.Value.ToString() + "%";
			resultSizePercent.Text = sizePercent.Value.ToString() + "%";
			resultOffsetX.Text = offsetX.Value.ToString();
			resultOffsetY.Text = offsetY.Value.ToString();

			// The centre offsets and the size share their places with the image's intensity and
			// minimum size: only those of the chosen mode are shown.
			bool selection = useSelection.Checked;
			foreach (Control c in new Control[] {offsetX, label_offsetX, resultOffsetX, offsetY, label_offsetY, resultOffsetY,
				sizePercent, label_sizePercent, resultSizePercent})
				{c.Visible = selection;}
			foreach (Control c in new Control[] {intensity, resultIntensity, sizeToSettings, minSize, label_minSize})
				{c.Visible = !selection;}
		}

		// The minimum size never exceeds the maximum.
		private void maxSizeValue_Change(object sender, EventArgs e)
		{
			if (minSize.Value > maxSize.Value) {minSize.Value = maxSize.Value;}
			value_change(sender, e);
		}

		private void minSizeValue_Change(object sender, EventArgs e)
		{
			if (maxSize.Value < minSize.Value) {maxSize.Value = minSize.Value;}
			value_change(sender, e);
		}
	}
}
