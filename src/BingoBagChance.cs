/*
 * Gives yes/no outcomes from a bag of 100 flags, drawn without putting back and ordered by the
 * deterministic random source. A chance of 0 matches lastChance's default, so Init returns before
 * building a bag and ShouldHappen then always returns false.
 */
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

	/// <summary>
	/// Builds a fresh, full bag for the other bag's chance; the other bag's draw position is not
	/// carried over.
	/// </summary>
	public BingoBagChance(BingoBagChance other) {
		Init(other.lastChance);
	}

	/// <summary>
	/// Draws without putting back: of every 100 draws, chance happen. An empty bag is refilled.
	/// </summary>
	public bool ShouldHappen(DeterministicRandom random) {
		if (bag == null)
			return false;
		if (bagValues < 0)
			bagValues = bag.Count - 1;
		// Range includes both ends, so the pick is among the undrawn slots 0..bagValues. The drawn
		// flag is swapped to the end, and bagValues shrinks by one.
		int index = random.Range(0, bagValues);
		bool happens = bag[index];
		bag[index] = bag[bagValues];
		bag[bagValues--] = happens;
		return happens;
	}

	void Init(int chance) {
		if (chance == lastChance)
			return;
		lastChance = chance;
		// Turns the chance into the number of false flags, clamped to 0..100. Chance 30 gives 70,
		// so slots 70 to 99 are true; chance 150 gives 0, so every flag is true.
		chance = Math.Max (0, Math.Min (100, 100 - chance));
		bag = new BitArray(100 * BingoRepetitionsInsideBag);
		for (int i = 0; i < bag.Count; i++)
			bag[i] = (i % 100) >= chance;
		bagValues = bag.Count - 1;
	}
}
