using System.Collections.Generic;

/// <summary>
/// Storia a scorrimento: livelli sovrapposti che scorrono insieme.
/// Il primo livello e' il principale: le sue frame sono i passi della storia.
/// </summary>
public class Story {
	public List<Level> Levels;
}
