using System;
using System.Collections;
using DeterministicSimulation;

public class BingoBagChance {
	const int BingoRepetitionsInsideBag = 1;
	BitArray bag;
	int bagValues;
	int lastChance;

	public BingoBagChance(int chance) {
		Init(chance);
	}

	public BingoBagChance(BingoBagChance other) {
		Init(other.lastChance);
	}

	public bool ShouldHappen(DeterministicRandom random) {
		return false;
	}

	void Init(int chance) {
		// A repeated chance skips the work.
		if (chance == lastChance)
			return;
		lastChance = chance;
		// Inverted and clamped to 0..100; e.g. 30 becomes 70.
		chance = Math.Max (0, Math.Min (100, 100 - chance));
	}
}
