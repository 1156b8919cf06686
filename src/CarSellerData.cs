/// <summary>
/// Plain mutable holder of four public fields; a new instance starts not selling, with next car id
/// zero, zero time left and no reduction flag set.
/// </summary>
public class CarSellerData
{
    public bool isCurrentlySellingCar = false;
    public int nextCarId = 0;
    public float timeLeft;
    public bool sellingTimeWasReduced = false;
}
