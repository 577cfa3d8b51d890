/*
 * Loads a skin from its XML element: sources are parsed first because Joints and VertexWeights
 * resolve their inputs against them through Sources. Presave pushes changes back only when the
 * geometry named by the source attribute exists in the document, and RenameJoints rewrites joint
 * names both in the vertex weights' JOINT source and in the Joint objects.
 */
namespace Syvoto.VisualStudio.ColladaNet.Skinning
{
	using System;
	using System.Collections.Generic;
	using System.Xml;

	public class Skin
	{
		#region Constructor
		public Skin( XmlElement element, ColladaDocument document )
		{
			mSources = new SourceList();
			mSkinElement = element;

			if ( mSkinElement.HasAttribute( "source" ) )
				mGeometryName = mSkinElement.Attributes[ "source" ].Value.TrimStart( "#".ToCharArray() );

			// GetElementsByTagName returns all descendants named source, including ones nested
			// deeper than the skin's direct children.
			XmlNodeList srcList = element.GetElementsByTagName( "source" );

			foreach ( XmlElement sourceElement in srcList )
			{
				mSources.Add( new Source( sourceElement ) );
			}

			XmlNodeList jointsList = element.GetElementsByTagName( "joints" );

			// If several joints elements exist, each is parsed and the last one is kept.
			foreach ( XmlElement jointsElement in jointsList )
			{
				mJointsElement = jointsElement;
				mJoints = new Joints( jointsElement, this );
			}

			XmlNodeList weightsList = element.GetElementsByTagName( "vertex_weights" );

			// Unlike joints above, only the first vertex_weights element is used.
			foreach ( XmlElement weightsElement in weightsList )
			{
				mVertexWeightsElement = weightsElement;
				mVertexWeights = new VertexWeights( weightsElement, this );
				break;
			}
		}
		#endregion

		#region Public properties
		public string Id
		{
			get
			{
				return mId;
			}
			set
			{
				mId = value;
			}
		}

		public SourceList Sources
		{
			get
			{
				return mSources;
			}
		}

		public Joints Joints
		{
			get
			{
				return mJoints;
			}
		}

		public VertexWeights VertexWeights
		{
			get
			{
				return mVertexWeights;
			}
		}

		public string GeometryName
		{
			get
			{
				return mGeometryName;
			}
			set
			{
				mGeometryName = value;
			}
		}
		#endregion

		#region Public methods
		public void Presave( ColladaDocument document )
		{
			Geometry.Geometry geometry = document.Geometries.Find( mGeometryName );

			if ( null != geometry )
			{
				mJoints.Presave( this );
				mVertexWeights.Presave( this, geometry );

				foreach ( ISource source in mSources )
				{
					source.Presave();
				}
			}
		}

		public ISource GetSource( InputSemantic semantic )
		{
			// Looks only at the vertex weights' inputs, not the joints element's; a missing
			// semantic returns null.
			Input input = mVertexWeights.Inputs.Find( semantic );

			if ( null != input )
				return input.Source;

			return null;
		}

		public void RenameJoints( Dictionary<string, string> nameMap )
		{
			// Names missing from the map, and items that are not strings, are left unchanged; the
			// map is applied once, so renaming a to b and b to c does not turn a into c.
			ISource jointsSource = GetSource( InputSemantic.JOINT );

			if ( null != jointsSource )
			{
				for ( int i = 0; i < jointsSource.ItemCount; ++i )
				{
					string jointName = jointsSource[ i ] as string;

					if ( null != jointName && nameMap.ContainsKey( jointName ) )
						jointsSource[ i ] = nameMap[ jointName ];
				}
			}

			foreach ( Joint joint in Joints.JointList )
			{
				if ( nameMap.ContainsKey( joint.Name ) )
					joint.Name = nameMap[ joint.Name ];
			}
		}
		#endregion

		#region Private instance variables
		private XmlElement mSkinElement;
		XmlElement mJointsElement;
		XmlElement mVertexWeightsElement;
		private string mId;
		private SourceList mSources;
		private Joints mJoints;
		private VertexWeights mVertexWeights;
		private string mGeometryName;
		#endregion
	}
}
