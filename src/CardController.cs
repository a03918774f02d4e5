/*
 * Lays cards out on an ellipse and turns it one card step at a time. The angle _t places card i at
 * _t plus i/count of a full turn. rotate sets a target one step away, and Update moves toward it
 * at a quarter turn per second. On arrival, Update shifts the hovered index opposite to the
 * direction of travel.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CardController : GenericGuiScreen
{
	public CharacterScreen screen;
	
	public List<BaseCard> _cards = new List<BaseCard>();
	public List<BaseCard> Cards {
		get { return _cards; }
		set {
			_cards = value;
			foreach( BaseCard card in _cards ) {
				card.controller = this;
				card.updateState();
			}
			updatePosition();
		}
	}
	
	
	private int _hoveredCardIndex = 0;
	public int HoveredCardIndex {
		get { return _hoveredCardIndex; }
		set {
			// The old card's highlight is cleared before the index changes, so only the new card
			// stays highlighted.
			_cards[_hoveredCardIndex].hoveredSprite.SetActive( false );
			_hoveredCardIndex = value;
			_cards[_hoveredCardIndex].hoveredSprite.SetActive( true );
			if( onHoveredCardChanged != null ) {
				onHoveredCardChanged( _hoveredCardIndex );
			}
		}
	}
	
	public BaseCard HoveredCard {
		get{ return _cards[_hoveredCardIndex]; }
	}
	
	private BaseCard _activeCard;
	public BaseCard ActiveCard {
		get { return _activeCard; }
		set {
			if( _activeCard != null ) {
				_activeCard.State = BaseCard.UIState.Purchased;
			}
			value.State = BaseCard.UIState.Active;
			_activeCard = value;
		}
	}
	
	
	private Vector3 orbit = new Vector3(0,-250,0);
	const float orbitW = 175;
	const float orbitH = 350;
	const float TWO_PI = 2*Mathf.PI;
	
	private bool _isRotating = false;
	private float rotationSpeed = Mathf.PI / 2; // 90 degrees per second.
	private float _t = 0, _destT = 0;
	private int _rotationDirection = 1; // -1 = left, 1 = right

	
	private void Update() {
		if( _isRotating ) {
			float delta = rotationSpeed * Time.deltaTime;
			_t += delta * _rotationDirection;
			if( Mathf.Abs( _t - _destT ) <= delta ) {
				_t = _destT;
				_isRotating = false;
				// Direction 1 lowers the index by one, with wrapping: with 5 cards, index 0
				// becomes 4.
				int newIndex = _hoveredCardIndex - _rotationDirection;
				if( newIndex < 0 ) { newIndex = _cards.Count-1; }
				else if( newIndex > _cards.Count-1 ) { newIndex = 0; }
				HoveredCardIndex = newIndex;
			}
			updatePosition();
		}
	}
	
	public void reset() {
		int newT = _cards.IndexOf( _activeCard );
		if( newT >= 0 ) {
			// The negative angle puts the active card at t = 0, where its scale is largest. With 4
			// cards and index 1, _t is -pi/2, so card 1 ends up at t = 0.
			_t = -((float)newT / _cards.Count) * TWO_PI;
			updatePosition();
			HoveredCardIndex = newT;
		}
		foreach( BaseCard card in _cards ) {
			card.updateState();
		}
	}
	
	public void rotateTo( int index ) {
		Vector2 a = new Vector2( _cards[index].transform.position.x, _cards[index].transform.position.z ) ;
		Vector2 b = new Vector2( _cards[HoveredCardIndex].transform.position.x, _cards[HoveredCardIndex].transform.position.z );
		short direction;
		// The direction comes from world x: a target left of the hovered card turns with direction
		// 1.
		if( a.x < b.x ) {
			direction = 1;
		}
		else {
			direction = -1;
		}
		rotate( direction );
	}
	
	private void updatePosition() {
		for( int i = 0; i < _cards.Count; i++ ) {
			float t = _t + ((float)i/_cards.Count) * TWO_PI;
			_cards[i].transform.localPosition = orbit + new Vector3( orbitW * Mathf.Sin( t ), 240, -orbitH * Mathf.Cos( t ) );
			// Scale equals 0.4·cos(t)+0.6, so it is 1.0 at t = 0 and 0.2 at t = pi.
			_cards[i].transform.localScale = ((0.4f * Mathf.Sin( t + Mathf.PI/2 )) + 0.6f )* Vector3.one;
		}
	}
	
	private void rotate( short dir ) {
		if( !_isRotating ) {
			_rotationDirection = dir;
			// One step is a full turn divided by the card count, e.g. pi/2 with 4 cards. Calls
			// made while a rotation is running are ignored.
			_destT = _t + (1f/_cards.Count)*TWO_PI*_rotationDirection;
			_isRotating = true;
		}
	}
	
	public delegate void HoveredCardIndexChanged( int newIndex );
	public HoveredCardIndexChanged onHoveredCardChanged;
}
