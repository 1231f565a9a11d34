/*
 * Carries the chosen flag bitmap from the dialog to the effect. Clone copies only the reference,
 * so every clone shares one Bitmap.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Flags {

    class FrameConfigToken : EffectConfigToken {
		
		public Bitmap flag;
		
        public FrameConfigToken() {
        }

        public FrameConfigToken(FrameConfigToken copyMe) {
			flag = copyMe.flag;
		}

        public override object Clone() {
            return new FrameConfigToken(this);
        }
       


    }
}
