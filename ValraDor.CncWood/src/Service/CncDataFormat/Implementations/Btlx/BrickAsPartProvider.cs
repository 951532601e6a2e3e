using ValraDor.Common.ValueProviders.Interfaces;
using ValraDor.ElementExtentions;
using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.GeometryAnalyzer.GeometryParsers.BrickParsers;
using ValraDor.Utilities.ErrorLogUtils;
using BTLxXml;
using System;

namespace ValraDor.CncWood.Service.CncDataFormat.Implementations.Btlx {

  public class BrickAsPartProvider : IBrickAsPartProvider, IValueProvider<BrickAsPartProviderArgs, PartType> {
    private DocumentContainer _docH;
    private BtlxCutsManager _btlxCutsManager;
    private readonly PartProviderHelper _partProcessingHelper;

    public BrickAsPartProvider(DocumentContainer docH, BtlxCutsManager btlxCutsManager, PartProviderHelper partProcessingHelper) {
      _docH = docH;
      _btlxCutsManager = btlxCutsManager;
      _partProcessingHelper = partProcessingHelper;
    }

    /// <summary>
    /// Unpacks the args into frame, layer and brick and never throws.
    /// </summary>
    public PartType Provide(BrickAsPartProviderArgs item) {
      return CreateBrickPart(item.Frame, item.Layer, item.Brick);
    }

    /// <summary>
    /// Builds the part from the brick's beam, then links it back to its source frame, layer and
    /// brick. Any exception from building or linking is logged and null is returned, so callers
    /// must treat null as "no part".
    /// </summary>
    private PartType CreateBrickPart(IParsedHost parsedHost, IParsedLayer layer, IParsedBrick parsedBrick) {

      try {
        var part = _partProcessingHelper.CreateBeamPart(parsedHost, layer, parsedBrick.ParsedBeam);
        part.ParsedBrick = parsedBrick;
        part.ParsedHost = parsedHost;
        part.ParsedLayer = layer;
        return part;
      }
      catch (Exception exc) {
        ErrorLogger.LogError(exc);
      }
      return null;
    }
  }
}
