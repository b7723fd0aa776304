namespace Dorrero.InsightII.Interfaces
{
  /// <summary>
  /// Marker drawn on each point of a trace.
  /// </summary>
  public enum MarkerStyle
  {
    None,
    Circle,
    Cross,
    Diamond,
    Square,
    Triangle
  }

  /// <summary>
  /// How an analog trace is drawn.
  /// </summary>
  public enum ChartType
  {
    LineChart,
    PointChart
  }

  /// <summary>
  /// How an analog event is drawn: LineChart or PointChart, told apart by Type.
  /// </summary>
  public abstract class ChartDefinition
  {
    public abstract ChartType Type { get; }
  }

  /// <summary>
  /// Points joined by lines.
  /// </summary>
  public class LineChart : ChartDefinition
  {
    public override ChartType Type
    {
      get { return ChartType.LineChart; }
    }

    public int MarkerSize { get; set; }
    public MarkerStyle MarkerStyle { get; set; }
    public int LineWidth { get; set; }
  }

  /// <summary>
  /// Points only.
  /// </summary>
  public class PointChart : ChartDefinition
  {
    public override ChartType Type
    {
      get { return ChartType.PointChart; }
    }

    public int MarkerSize { get; set; }
    public MarkerStyle MarkerStyle { get; set; }
  }
}
