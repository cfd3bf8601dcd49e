/// <summary>
/// The parameter name is kept as spelled because positional and named call sites depend on it.
/// RelicChangeItem passes the clicked slot together with its position.
/// </summary>
public delegate void IntHandler(object sender, int interger);
public delegate void IntegerHandler(int i);
public delegate void MarchFilterEventHandler(object sender, MarchFilterEventArgs args);
/// <summary>
/// resp is the untyped protobuf message; handlers have to cast it to the concrete type for
/// messageId.
/// </summary>
public delegate void MsgStatusHandler(proto.new_message.message_id messageId, ProtoBuf.IExtensible resp);
public delegate void NetCall(byte[] msg);
/// <summary>
/// Load callbacks receive the whole batch as one list rather than one call per asset.
/// </summary>
public delegate void SpriteLoadedCallback(System.Collections.Generic.List<UnityEngine.Sprite> sprites);
public delegate void TabPanelClickEventHandler(object sender, TabPanelClickEventArgs args);
public delegate void TextAssetLoadedCallback(System.Collections.Generic.List<UnityEngine.TextAsset> texts);
public delegate void TextureLoadedCallback(System.Collections.Generic.List<UnityEngine.Texture2D> textures);
public delegate void TickHandler();
public delegate void TweenHandler();
/// <summary>
/// The name suggests unsigned, but the parameter is a signed int, so negative values can arrive.
/// </summary>
public delegate void UIntegerHandler(int i);
/// <summary>
/// The signature matches IUpdate.Update, so an IUpdate's method can be bound to this delegate.
/// </summary>
public delegate void UpdateHandler(long deltatime);
public delegate void VoidHandler();
