namespace Player
{
    /// <summary>
    /// What InteractDetection uses when the player clicks on the object.
    /// </summary>
    public interface Interaction
    {
        void Interact();
    }
}
