/*
 * Checks that EncryptString with Defines.key changes a save-style JSON string, that DecryptString
 * with the same key restores it, and that another key gives an empty string.
 */
using Xunit;

public class EncryptionToolTests
{
    [Fact]
    public void DecryptGivesBackWhatWasEncryptedAndNothingForAWrongKey()
    {
        string json = "{\"drink\":3,\"highLevel\":12,\"ChooseLevel\":[1,1,0]}";
        string secret = EncryptionTool.EncryptString(json, Defines.key);
        Assert.NotEqual(json, secret);
        Assert.Equal(json, EncryptionTool.DecryptString(secret, Defines.key));
        Assert.Equal("", EncryptionTool.DecryptString(secret, "another key"));
    }
}
