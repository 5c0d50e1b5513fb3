/// <summary>
/// Plain record of one villager's name, id and found flags.
/// </summary>
public class VillagerState
{
	public string villagerName;
	public int villagerID;
	public bool foundVillager, savedFoundVillager, foundVillagerState;
}
