/*
 * Easing curve kinds, from a single step through linear to quintic.
 */
using AnimationOrTween;

public enum EasingType {
Step,
Linear,
Sine,
Quadratic,
Cubic,
Quartic,
Quintic
}
