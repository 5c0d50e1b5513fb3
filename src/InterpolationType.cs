/// <summary>
/// Easing choice for SpriteFade.FadeAlphaTo; its one value selects smoothstep easing.
/// </summary>
public enum InterpolationType { Hermite }
