/*
 * Sorts the camera's aspect ratio into one of three bands and maps each band to a fixed
 * adjustment. SetAspectRatioType must run first, because the adjustment getter only reads the
 * stored band.
 */
using UnityEngine;

namespace Model {
	public class ScreenManager {
		public ScreenManager() {
		}

		public float AspectRatioAdjustment {
			get {
				// Any band without a case here, such as Unknown, gives an adjustment of 0.
				float adjust = 0;
				switch(AspectRatioType) {
				case AspectRatioType.LessThan158:
					adjust = 0f;
					break;
				case AspectRatioType.Between158And175:
					adjust = .35f;
					break;
				case AspectRatioType.GreaterThan175:
					adjust = .75f;
					break;
				}
				return adjust;	
			}
		}

		public AspectRatioType AspectRatioType {
			get; private set;
		}

		public AspectRatioType SetAspectRatioType(Camera camera) {
			var type = AspectRatioType.Unknown;

			// Example: 16:9 is about 1.778, which gives GreaterThan175 and 0.75; 16:10 is 1.6,
			// which gives 0.35; 4:3 gives 0. A NaN aspect fails every test and stays Unknown.
			if (camera.aspect < 1.58f) {
				type = AspectRatioType.LessThan158;
			} else if (camera.aspect >= 1.58f && camera.aspect < 1.75f) {
				type = AspectRatioType.Between158And175;
			} else if (camera.aspect >= 1.75f) {
				type = AspectRatioType.GreaterThan175;
			}

			AspectRatioType = type;
			return type;
		}
	}
}
