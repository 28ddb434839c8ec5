using DeterministicSimulation;

/// <summary>
/// Holds every value from min to max BingoRepetitionsInsideBag times, in ascending runs.
/// </summary>
public class BingoBag {
    const int BingoRepetitionsInsideBag = 3;
    int[] bag;
    int bagValues;

    public BingoBag(int min, int max) {
        Init(min, max);
    }

    /// <summary>
    /// Draws without putting back, like BingoBagChance; an empty bag is refilled.
    /// </summary>
    public int Next(DeterministicRandom random) {
        if (bagValues < 0)
            bagValues = bag.Length - 1;
        int index = random.Range(0, bagValues);
        int value = bag[index];
        bag[index] = bag[bagValues];
        bag[bagValues--] = value;
        return value;
    }

    void Init(int min, int max) {
        // obtain total values
        int totalValues = (max - min + 1);

        // obtain the capacity of the bag
        int bagCapacity = totalValues * BingoRepetitionsInsideBag;
        
        // Generate and array with the totalValues depending on the
        // bag capacity and fill it with a value with consecutive values starting
        // with min
        bag = new int[bagCapacity];
        int value = min;
        // E.g. min 1, max 3 gives a capacity of 9 holding 1,2,3,1,2,3,1,2,3.
        for (int i = 0; i < bagCapacity; i++) {
            // set the value into the array and increment the
            // current value
            bag[i] = value++;

            // reset the current value
            if (value > max) {
                value = min;
            }
        }

        // set the number of values
        bagValues = bagCapacity - 1;
    }
}
