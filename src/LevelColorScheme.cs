/*
 * Serializable colour set of a level: ball, particles and painted colours.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LevelColorScheme
{
    public Color BallColor;
    public Color ParticlesColor;
    public List<Color> paintedColors;
}
