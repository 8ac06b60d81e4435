/// <summary>
/// Componente che mostra un'entita' nel prefab creato dal suo builder.
/// </summary>
public interface IController {
}
