/*
 * Two Prism pub/sub events, each publishing a CustomConnectionBase when top cover or bottom pad
 * block items change.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using Prism.Events;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.ViewModel;

public class TopCoverBlockItemsAddedOrRemovedEvent : PubSubEvent<CustomConnectionBase>;

public class BottomPadBlockItemsAddedOrRemovedEvent : PubSubEvent<CustomConnectionBase>;
